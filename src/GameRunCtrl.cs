/*
 * Runs a level's countdown and its end states. Awake registers this instance in the Main
 * singleton, which lets WinMenu and WinCamera read gameTime, iswin and isWinning from it. Update
 * counts gameTime down until a win and flags a loss when it reaches zero. Update then opens the
 * win or lose menu over the black background after a hold delay. The remaining methods back the
 * menu buttons, and all of them leave the scene through ChangeScene.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameRunCtrl : MonoBehaviour {

	public PanCtrl shipdir;
	public PowerCtrl motodir;
	
	public BlackBg blackBg;
	public pausemenu pause;
	public pausemenu lose;
	
	public WinMenu winMenu;
	
	public ChangeImage pauseImage;

	public bool ispause;
	public bool iswin;
	public bool isLose;
	public bool isLosing;

	public bool isFristCamera;

	public EasyFontTextMesh timeTxt;
	
	public float losekeepTime = 2F;
	
	public float winKeepTime = 3f;
	
	public bool isWinning;
	
	/// <summary>
	/// Seconds left. WinMenu compares the remaining time with one, two and three to award stars,
	/// then tweens it to zero.
	/// </summary>
	public float gameTime = 20;
	
	/// <summary>
	/// Star thresholds in seconds left. With the defaults, finishing at 12 s left meets one and two
	/// but not three, which gives two stars.
	/// </summary>
	public float one = 5;
	
	public float two = 10;
	
	public float three = 15;

	void Awake () {
		Main.GetSingle().gamerunctrl = this;
		Main.GetSingle().PlayMusic("music");
		
	}


	
	
	public void ChangeView(){
		
		if(isFristCamera){
			isFristCamera = false;
			
		}else{
			isFristCamera = true;
		}
		
	}

	void Update () {

		
		// The clock stops once iswin is true, which freezes the time that WinMenu later scores.
		if(!iswin)
				gameTime-=Time.deltaTime;
			
				if(gameTime<=0){	
					gameTime  = 0;
					isLose = true;
					
				}
				
				
				// The cast truncates toward zero, so 7.9 s left shows as "Times:7s".
				timeTxt.Text = "Times:" + (int)gameTime  + "s";


			// isWinning guards the menu while it counts down, and WinMenu clears it when its
			// count-down tween ends; the spent winKeepTime keeps the menu from opening again.
			if(iswin && !isWinning && winKeepTime > 0){
				

				
				winKeepTime -=Time.deltaTime;
				if(winKeepTime<=0){
					ispause = true;
					isWinning = true;
					blackBg.Show();
					winMenu.Show();	

					Debug.Log("three:"+(gameTime-5));
				

				}

			}
			

			
			// Once losekeepTime has run out, isLosing stops the menu from being shown again on
			// later frames.
			if(isLose&&!isLosing){
				
				
				
				losekeepTime -=Time.deltaTime;
				if(losekeepTime<=0){
					ispause = true;
					isLosing = true;
					
					blackBg.Show();
					lose.Show();	
					
					
					
				}
				
			}
	
		
	}


	public void LevelSelect(){
		

			ChangeScene.StartChange("levelselect");
		
	}

	public void GoMain(){
		
		
		ChangeScene.StartChange("gamecover");
		
	}

	/// <summary>
	/// Level 20 is the last one handled here, so finishing it returns to the cover. Otherwise the
	/// loading scene loads "Level" plus the incremented nowlevel.
	/// </summary>
	public void NextLevel(){

		if(Main.GetSingle().nowlevel==20){
			
			ChangeScene.StartChange("gamecover");
			
			return;
		}


		Main.GetSingle().nowlevel+=1;
			
		ChangeScene.StartChange("loading");
		
	}

		/// <summary>
		/// Pausing is refused after a win, so it cannot cover the win menu.
		/// </summary>
		public void ShowPause(){
		
			if(iswin)
				return;
		
					ispause = true;
					blackBg.Show();
					pause.Show();
			pauseImage.ShowType2();
					
					
			
	}
	
		
	public void HidePause(){
		
		
			ispause = false;
					blackBg.Hide();
					pause.Hide();
			pauseImage.ShowType1();
	}

		/// <summary>
		/// WinMenu.Show sets timeScale to 0, so it is restored here before the loading scene
		/// reloads the same nowlevel.
		/// </summary>
		public void ResetLevel(){

			Time.timeScale = 1;
			ChangeScene.StartChange("loading");
	}
}
