/*
 * Animates a floating collectible. The inner part spins one way, the outline spins the other way,
 * and the whole object bobs up and down, all looping without end. StarEndAnimate replaces these
 * loops with a faster spin and a one-second shrink to zero, then destroys the object. The three
 * transforms each carry their own tween, so each one is killed by its own target.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class ItemCtrl : MonoBehaviour {
	
		public Transform outline;
		public Transform inside;
		
		public bool isover;

	void Start () {

			// Each spin adds a relative 360 degrees around Y every second and repeats forever, so
			// the rotation keeps accumulating and never snaps back.
			HOTween.To (inside, 1, new TweenParms ()
			                         .Prop ("eulerAngles", new PlugVector3Y(360), true)
			                         .Delay (0) .UpdateType (UpdateType.Update).Loops (-1).Ease (EaseType.Linear));
		
			// The position moves 5 units up relative to its start and back again, with YoyoInverse
			// and a one-second leg per direction.
			HOTween.To (transform, 1, new TweenParms ()
			                                .Prop ("position", new PlugVector3Y(5, true), true)
			                                .Delay (0) .UpdateType (UpdateType.Update).Loops (-1, LoopType.YoyoInverse).Ease (EaseType.EaseInOutSine));
			
			HOTween.To (outline, 1, new TweenParms ()
			                         .Prop ("eulerAngles", new PlugVector3Y(-360, true))
			                         .Delay (0) .UpdateType (UpdateType.Update).Loops (-1).Ease (EaseType.Linear));
			

			
			
	}

		public void StarEndAnimate(){
			
			isover = true;
			
			// Killing the running loops first keeps the bob and the old spins from fighting the
			// new tweens on the same targets.
			HOTween.Kill(outline);
			HOTween.Kill(inside);
			HOTween.Kill(transform);
			
			
			// A full turn now takes 0.3 s instead of 1 s, so the spin speeds up while the object
			// shrinks.
			HOTween.To (inside, 0.3f, new TweenParms ()
			            .Prop ("eulerAngles", new PlugVector3Y(360), true)
			            .Delay (0) .UpdateType (UpdateType.Update).Loops (-1).Ease (EaseType.Linear));
			
			
			HOTween.To (outline, 0.3f, new TweenParms ()
			            .Prop ("eulerAngles", new PlugVector3Y(-360, true))
			            .Delay (0) .UpdateType (UpdateType.Update).Loops (-1).Ease (EaseType.Linear));
			
			HOTween.To (transform, 1.0f, new TweenParms ()
						.Prop ("localScale", new Vector3(0,0,0))
						.Delay (0) .UpdateType (UpdateType.Update).Loops (1, LoopType.Restart)
						.Ease (EaseType.EaseOutExpo).OnComplete(Dispose));
			
		}

		void Dispose(){
			
				Destroy(gameObject);

		}
}
