using UnityEngine;

/// <summary>
/// Shows one level button on the select screen. It reads the saved value "Level" plus the level
/// number, where -1 (no key) means locked, 0 means unlocked with no stars, and 1 to 3 means that
/// many stars earned. A press starts the level through the loading scene unless the level is
/// locked.
/// </summary>
public class LevelItem : MonoBehaviour {
	
		public int level;
		public EasyFontTextMesh numbertxt;
		public tk2dSprite[] stars;
		public tk2dSprite levellock;
	void Start () {

		// Level 1 is seeded with 0 the first time, so it is always unlocked.
		if(level == 1){
			if(PlayerPrefs.GetInt("Level"+level,-1)==-1){
				
				PlayerPrefs.SetInt("Level"+level,0);
				
			}
			
		}
		
		
		numbertxt.Text = "" + level;
		
		levellock.gameObject.SetActive(false);
		
		if(PlayerPrefs.GetInt("Level"+level,-1)==-1){
			
			levellock.gameObject.SetActive(true);
			stars[0].gameObject.SetActive(false);
			stars[1].gameObject.SetActive(false);
			stars[2].gameObject.SetActive(false);
			
		}else{
			
			
			// The thresholds light the stars cumulatively: a saved 2 lights stars[0] and stars[1],
			// and stars[2] keeps its scene sprite.
			if(PlayerPrefs.GetInt("Level"+level,-1)>0){
				stars[0].SetSprite("level select_star");
				
			}
			
			if(PlayerPrefs.GetInt("Level"+level,-1)>1){
				stars[1].SetSprite("level select_star");
				
			}
			
			if(PlayerPrefs.GetInt("Level"+level,-1)>2){
				stars[2].SetSprite("level select_star");
				
			}
			
		}
		
		GetComponent<tk2dButton>().ButtonPressedEvent += new tk2dButton.ButtonHandlerDelegate (OnLevel);
		
	}
	
	
	
	void OnLevel(tk2dButton evt){

		// Locked levels ignore presses. WinMenu unlocks the next level by writing 0.
		if(PlayerPrefs.GetInt("Level"+level,-1)==-1)
			return;


		
		Main.GetSingle().nowlevel = level;
			ChangeScene.StartChange("loading");
		
		
		
		
	}
}
