/*
 * Pages the level grid horizontally. Left and Right step nowPage between 0 and max, tween the grid
 * container to x = -nowPage*40 over 0.5 s, and refresh the page-indicator dots.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class LevelSelectCtrl : MonoBehaviour {

	public Transform level;
	public int nowPage;
	public tk2dSprite[] plist;
	public int max = 3;
	
	void Start () {
	
		Main.GetSingle().PlayMusic("music");
	}
	
	public void GoBack(){
		ChangeScene.StartChange("gamecover");
	}

	void FreshPoints(){
	
		for(int a =0;a<plist.Length;a++){
		
			// All dots are reset first, so only the current page ends up marked. The plist array
			// needs more entries than the highest page index.
			plist[a].SetSprite("how to paly_Point1");
		
	}

		plist[nowPage].SetSprite("how to paly_Point");

	}

	public void Left(){


		if(nowPage>0){
			nowPage--;
			// PlugVector3X sets an absolute x, so on page 2 the container is tweened to -80.
			HOTween.To (level, 0.5f, new TweenParms ()
			            .Prop ("position", new PlugVector3X(-nowPage*40))
			            .Ease (EaseType.EaseOutExpo));

			
			FreshPoints();
			}


}
	public void Right(){

			if(nowPage<max){
				nowPage++;
				HOTween.To (level, 0.5f, new TweenParms ()
				           .Prop ("position", new PlugVector3X(-nowPage*40))
				           .Ease (EaseType.EaseOutExpo));


				
				FreshPoints();
				}


}
	void Update () {

	}
}
