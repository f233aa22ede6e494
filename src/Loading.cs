using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a loading screen for the level in Main.nowlevel. It waits three seconds, starts the async
/// scene load, and mirrors its progress in a percentage text and a growing bar.
/// </summary>
public class Loading : MonoBehaviour {

	public AsyncOperation loadingdata;
	public EasyFontTextMesh loadingtxt;
	public tk2dSlicedSprite loadingbar;

	// Use this for initialization
	void Start () {
		StartCoroutine(loadScene());
	}
	
	IEnumerator loadScene()
	{

			yield return new WaitForSeconds(3);
			// The scene name is "Level" plus nowlevel, so level 4 loads "Level4".
			loadingdata = Application.LoadLevelAsync("Level"+Main.GetSingle().nowlevel);
			yield return loadingdata;
		
	}

	// Update is called once per frame
	void Update () {

		// Update does nothing until the coroutine has started the load.
		if(loadingdata == null)
			return;

		Debug.Log(loadingdata.progress);

		loadingtxt.Text = "" +(int)(loadingdata.progress*100)+"%";
		// The width grows from 7 at no progress to 151 at full progress. For example, progress 0.5
		// gives 79 and the text "50%".
		loadingbar.dimensions = new Vector2(7+144*loadingdata.progress,7.676f);
	}
}
