/*
 * Settings screen. Start plays "music" when music is enabled and sets each SoundButton to off if
 * its setting is off, since the buttons start in the on position.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

	public SoundButton sound;
	public SoundButton music;
	

	void Start(){
		
			if(Main.GetSingle().isMusicOn)
					AudioController.Play("music");
		
			if(!Main.GetSingle().isMusicOn)
						music.SetState(false);
			
			if(!Main.GetSingle().isSoundOn)
					sound.SetState(false);
	}
	
		public void OnBack(){
			ChangeScene.StartChange("gamecover");
			
	}
}
