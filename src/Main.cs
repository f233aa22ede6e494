/*
 * Holds state that lasts across scenes: the sound and music settings, the current level and the
 * running GameRunCtrl. GetSingle creates the instance on first use from the "Main" prefab under
 * Resources and keeps it across scene loads.
 */
using UnityEngine;

public class Main : MonoBehaviour {

		public static Main main;

		public GameRunCtrl gamerunctrl;

		public bool isMusicOn = true;
		public bool isSoundOn = true;
		
		public int nowlevel = 1;
	
	void Awake () {
			LoadSetting();
	}

		public void SaveSetting(){

		// bool.ToString writes "True" or "False", which bool.Parse reads back in LoadSetting.
		// Missing keys fall back to "true".
		PlayerPrefs.SetString("isMusicOn",isMusicOn.ToString());
		PlayerPrefs.SetString("isSoundOn",isSoundOn.ToString());

			
	}

		public void LoadSetting(){

			isMusicOn = bool.Parse(PlayerPrefs.GetString("isMusicOn","true"));
			isSoundOn = bool.Parse(PlayerPrefs.GetString("isSoundOn","true"));

	}
		
		/// <summary>
		/// The instance is created on first use. Its Awake runs during Instantiate and loads the
		/// saved settings before the method returns.
		/// </summary>
		public static Main GetSingle(){
			
			if(main == null){
				
				GameObject m = (GameObject)Instantiate(Resources.Load("Main"));
				main = m.GetComponent<Main>();
				
				DontDestroyOnLoad(main);
				
				return main;
				
				
			}else{
				
				return main;
			}
		}


		public void PlayEffect(string id,float pitch){
			
			
			if(isSoundOn)
			{
				AudioObject m = AudioController.Play(id);
				// The pitch is applied only when AudioController returns an object. The win stars
				// use pitches 1, 1.2 and 1.4.
				if(m!=null)
					m.pitch = pitch;
			}
			
			
		}

		
		public void PlayMusic(string id){
			
			if(isMusicOn)
				AudioController.PlayMusic(id);
			
		}


}
