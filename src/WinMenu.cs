using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Runs the win screen. Show pauses scaled time and pops in the menu. It awards stars from the time
/// left and saves the best star count, unlocks the next level, and then counts the displayed time
/// down to zero. When that countdown ends, ShowOver clears GameRunCtrl.isWinning and pops in the
/// buttons. Every tween here uses TimeScaleIndependentUpdate, because Time.timeScale is 0 while the
/// menu is open.
/// </summary>
public class WinMenu : MonoBehaviour {

	public GameObject[] startlist;
	public Transform[] buttonlist;

	public EasyFontTextMesh timeTxt;
	void Start () {
	
		transform.localScale = new Vector3(0,0,0);
		
		// All three stars start hidden at zero scale, so startlist needs at least three entries.
		// The buttons stay hidden until ShowOver.
		startlist[0].transform.localScale = new Vector3(0,0,0);
		startlist[1].transform.localScale = new Vector3(0,0,0);
		startlist[2].transform.localScale = new Vector3(0,0,0);
		
		for(int a =0;a<buttonlist.Length;a++){
			
			buttonlist[a].localScale = new Vector3(0,0,0);
			
		}
		
		
		
	}
	

		void Update(){

			// During the countdown tween, the text follows gameTime as it drops.
			if(Main.GetSingle().gamerunctrl.isWinning )
				timeTxt.Text = "Times:" + (int)Main.GetSingle().gamerunctrl.gameTime  + "s";


		}
	
	public void Show(){
		

		// The "housead" prefab is instantiated only when no object by that name already exists, so
		// a second win does not add another copy.
		if(!GameObject.Find("housead"))
		Instantiate(Resources.Load("housead"));
		
		Time.timeScale =0;
		

			HOTween.Kill(transform);

		HOTween.To (transform, 0.5f, new TweenParms ()
		            .Prop ("localScale", new Vector3(1,1,1))
		            .Delay (0) .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
		            .Ease (EaseType.EaseOutBack));


		HOTween.To (timeTxt.transform, 0.5f, new TweenParms ()
				           .Prop ("localScale", new Vector3(1.1f,1.1f,1.1f))
				            .Ease (EaseType.EaseInOutSine).Loops (-1, LoopType.YoyoInverse )
				           .UpdateType (UpdateType.TimeScaleIndependentUpdate));

		GameRunCtrl GCtrl = Main.GetSingle().gamerunctrl;
		
		// starTime starts at 0.5 and gains 1 for each star. Star k appears at starTime-1, so the
		// stars arrive at 0.5, 1.5 and 2.5 s.
		float starTime = 0.5f;
		
		// Stars are checked against the time left. At 12 s with thresholds 5, 10 and 15, stars one
		// and two show and starTime ends at 2.5.
		if(GCtrl.gameTime  >= GCtrl.one){
			
				starTime ++;
			
			HOTween.To (startlist[0].transform, 0.3f, new TweenParms ()
			            .Prop ("localScale", new Vector3(1,1,1))
			            .Delay ( starTime-1) .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
			            .Ease (EaseType.EaseOutBack).OnStart(PlayStar1Ding));
				
			// Each star reached raises the saved value to at least that count, so a worse run
			// keeps the best result.
			PlayerPrefs.SetInt("Level"+ Main.GetSingle().nowlevel,Mathf.Max(1,PlayerPrefs.GetInt("Level"+ Main.GetSingle().nowlevel,-1)));
			
		}
		
		
		if(GCtrl.gameTime >= GCtrl.two){
			
			starTime ++;
			
			HOTween.To (startlist[1].transform, 0.3f, new TweenParms ()
			            .Prop ("localScale", new Vector3(1,1,1))
			            .Delay ( starTime-1 ) .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
			            .Ease (EaseType.EaseOutBack).OnStart(PlayStar2Ding));
						
			PlayerPrefs.SetInt("Level"+ Main.GetSingle().nowlevel,Mathf.Max(2,PlayerPrefs.GetInt("Level"+ Main.GetSingle().nowlevel,-1)));
			
		}
		
		
		if(GCtrl.gameTime  >= GCtrl.three){
			
			starTime ++;
			
			HOTween.To (startlist[2].transform, 0.3f, new TweenParms ()
			            .Prop ("localScale", new Vector3(1,1,1))
			            .Delay (starTime -1) .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
			            .Ease (EaseType.EaseOutBack).OnStart(PlayStar3Ding));
						
			PlayerPrefs.SetInt("Level"+ Main.GetSingle().nowlevel,Mathf.Max(3,PlayerPrefs.GetInt("Level"+ Main.GetSingle().nowlevel,-1)));
			
		}



			// Writing 0 only when the key is missing unlocks the next level without erasing its
			// existing stars.
			if(PlayerPrefs.GetInt("Level"+ (Main.GetSingle().nowlevel+1),-1)==-1){
				
				PlayerPrefs.SetInt("Level"+ (Main.GetSingle().nowlevel+1),0);
				
			}

		
		// The countdown runs for starTime seconds, from 0.5 s with no stars up to 3.5 s with
		// three, so it ends after the last star appears.
		HOTween.To (Main.GetSingle().gamerunctrl , starTime , new TweenParms ()
		            .Prop ("gameTime", 0)
		            .Ease (EaseType.Linear) .UpdateType (UpdateType.TimeScaleIndependentUpdate).OnComplete(ShowOver));
	
		
	}
	
	/// <summary>
	/// Clearing isWinning here stops the text updates in Update and ends the guard that GameRunCtrl
	/// keeps while the menu counts down.
	/// </summary>
	void ShowOver(){
	
			Main.GetSingle().gamerunctrl.isWinning = false;
			for(int a =0;a<buttonlist.Length;a++){
			
				HOTween.To (buttonlist[a], 0.3f, new TweenParms ()
				            .Prop ("localScale", new Vector3(1,1,1))
				            .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
				            .Ease (EaseType.EaseOutBack));
			
		}
	
		
	}
	
		void PlayStar1Ding(){
		
			Main.GetSingle().PlayEffect("ding",1);
		
	}
		
		void PlayStar2Ding(){
			
			Main.GetSingle().PlayEffect("ding",1.2f);
			
	}

		void PlayStar3Ding(){
			
			Main.GetSingle().PlayEffect("ding",1.4f);
			
	}

	public void Hide(){
		
			// Scaled time is restored before the menu shrinks away with EaseInBack.
			Time.timeScale =1;
			HOTween.Kill(transform);
		HOTween.To (transform, 0.5f, new TweenParms ()
		            .Prop ("localScale", new Vector3(0,0,0))
		            .Delay (0) .UpdateType (UpdateType.TimeScaleIndependentUpdate).Loops (1, LoopType.Restart)
		            .Ease (EaseType.EaseInBack));
		
		
		
}
}
