using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// A toggle switch for music or sound effects. OnClick rotates huan and slides handl over 0.5 s,
/// flips isOn, writes the matching flag on Main and saves the settings. SetState only puts the
/// visuals into the off position, instantly, without saving.
/// </summary>
public class SoundButton : MonoBehaviour {

		public Transform huan;
		public Transform handl;
		public bool isOn = true;

		public bool isMusic = true;
	
	
	void Start () {
	


	}


		public void SetState(bool ison){



			// Killing the running tweens stops a half-finished slide from overriding the state set
			// here.
			HOTween.Kill(huan);
			HOTween.Kill(handl);

			// SetState(true) changes nothing, since the switch already starts in the on position.
			if(ison){
				
			
				
				
			}else{
				
				
				// A zero-duration tween snaps straight to the off pose: 180 degrees, with the
				// handle at x 5.
				HOTween.To (huan, 0.0f, new TweenParms ()
				            .Prop ("localRotation", Quaternion.Euler(0,0,180))
				            );
				
				

				
				HOTween.To (handl, 0, new TweenParms ()
				            .Prop ("localPosition", new PlugVector3X(5))
				            );
				
				isOn =false;

				
			}
			
			
			
			
			
		}
		
	public void OnClick(){

			
			if(isOn){

				HOTween.To (huan, 0.5f, new TweenParms ()
				            .Prop ("localRotation", Quaternion.Euler(0,0,180))
				            );
		
			
								

				HOTween.To (handl, 0.5f, new TweenParms ()
				            .Prop ("localPosition", new PlugVector3X(5))
				            );
				
				isOn =false;
				
			}else{
				
				HOTween.To (huan, 0.5f, new TweenParms ()
				            .Prop ("localRotation", Quaternion.Euler(0,0,0))
				            );
				
				
				
				HOTween.To (handl, 0.5f, new TweenParms ()
				            .Prop ("localPosition", new PlugVector3X(0))
				            );
				
				isOn =true;
			}

			// Turning music off stops all audio through AudioController.StopAll. The sound switch
			// only updates isSoundOn, which Main.PlayEffect checks.
			if(isMusic){
			
					if(!isOn)
					{
						Main.GetSingle().isMusicOn = false;
						AudioController.StopAll();
					}else{
						Main.GetSingle().isMusicOn = true;
						AudioController.PlayMusic("music");
					}
			}else{
				
				if(!isOn)
				{
					Main.GetSingle().isSoundOn = false;
				}else{
					Main.GetSingle().isSoundOn = true;
				}
			}

		Main.GetSingle().SaveSetting();


	
	}
}
