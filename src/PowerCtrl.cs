/*
 * Reads a vertical throttle handle. While the button is held, the tracked finger's world height
 * against the handle sets dir to 1, 0 or -1, and the handle sprite matches. Releasing it resets
 * dir to 0 and dims the image to half opacity.
 */
using UnityEngine;

public class PowerCtrl : MonoBehaviour {

		public tk2dButton powerbutton;
		
		public tk2dSprite image;
		
		public bool isPress;
		public int dir;

	
	void Start () {

		powerbutton.ButtonUpEvent += new tk2dButton.ButtonHandlerDelegate (OnUp);
		powerbutton.ButtonDownEvent += new tk2dButton.ButtonHandlerDelegate (OnDown);
		
		image.color = new Color(1,1,1,0.5f);
		
	}

		void Update(){

				if(isPress){

						// A finid of -1 skips the scan. Otherwise, only the touch with that finger
						// id is read.
						if(powerbutton.finid!=-1){
				
								for(int a =0;a<Input.touchCount;a++){

									Touch t = Input.GetTouch(a);



									if(t.fingerId ==  powerbutton.finid){

										Vector3 raypoint = powerbutton.viewCamera.ScreenToWorldPoint(t.position);

											// The neutral sprite and dir 0 are set first, then
											// overridden when the finger is more than one world
											// unit above or below the handle, so anything within
											// ±1 stays neutral.
											image.SetSprite("game_Handle1");
											dir=0;
										if(raypoint.y - transform.position.y>1){
											
											image.SetSprite("game_Handle");
											dir=1;
											
										}
										
										if(raypoint.y - transform.position.y<-1){
											
											image.SetSprite("game_Handle2");
											dir=-1;
											
										}

									}

						
						}

				}




		}
	}
	
	void OnDown(tk2dButton evt){
		
		
		
		isPress = true;
			image.color = new Color(1,1,1,1);
		
	}
	
	void OnUp(tk2dButton evt){
		
		
		
		image.SetSprite("game_Handle1");
		
				dir=0;
		
		isPress = false;
		
		
		image.color = new Color(1,1,1,0.5f);
		
	}
}
