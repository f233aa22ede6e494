/*
 * Shrinks the object to zero scale when StarEndAnimate is called, then destroys it.
 */
using UnityEngine;
using Holoville.HOTween;

public class Dolphin : MonoBehaviour {

	public bool isover;
	public float addTime =5;
	void Start () {
	}
	

	public void StarEndAnimate(){

		isover = true;
		// Setting isover before the one-second EaseOutExpo shrink lets callers see the object as
		// finished while it is still visible; Dispose runs from OnComplete.
		HOTween.To (transform, 1.0f, new TweenParms ()
		           .Prop ("localScale", new Vector3(0,0,0))
		           .Delay (0) .UpdateType (UpdateType.Update).Loops (1, LoopType.Restart)
		           .Ease (EaseType.EaseOutExpo).OnComplete(Dispose));

	}

	void Dispose(){
		
		Destroy(gameObject);
		
	}
}
