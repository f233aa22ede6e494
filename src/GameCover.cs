/*
 * Title screen: Start plays "music" when music is enabled, and each button handler switches scenes
 * by name through ChangeScene.StartChange, to level select, settings or help.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameCover : MonoBehaviour {

	

	void Start () {	
			if(Main.GetSingle().isMusicOn)
			AudioController.Play("music");
			
	}
	
	void Update () {
	
	}

	public void OnStart(){

	
		ChangeScene.StartChange("levelselect");
		
		
	}

		public void OnSetting(){
		

			ChangeScene.StartChange("gamesetting");
			
	}

		public void OnHelp(){
			
			
			ChangeScene.StartChange("howtoplay");
			
	}
}
