/*
 * Turns a drag around a wheel into a steering value. A touch that begins on this object's collider
 * is captured, and each frame the signed angle the finger sweeps around the wheel's screen center
 * is added to angle, clamped to ±90 degrees. When released, the wheel springs back toward zero at
 * backSpeed degrees per second. The sprite turns opaque while held and goes back to 60% opacity on
 * release.
 */
using UnityEngine;

public class PanCtrl : MonoBehaviour {
	
		public float angle;
		float nowAngle;
		
		/// <summary>
		/// The wheel's center in screen pixels, taken once in Start, so moving the wheel later is
		/// not tracked.
		/// </summary>
		Vector2 panCenter;
		
		Vector2 cPoint;
		
		/// <summary>
		/// The finger's previous offset from the center, used as the reference for the next frame's
		/// sweep.
		/// </summary>
		Vector2 sPoint;
		
		public Camera UIcamera;

		public float backSpeed = 50;
	
		/// <summary>
		/// The steering output, angle divided by 90, so it lies in -1 to 1: 45 degrees gives 0.5.
		/// </summary>
		public float dirvalue;

		bool isTouch;

		int fId;
		
		Touch nowTouch;


		tk2dSprite sprite;

		int touchIndex = -1;

	void Start () {

		Vector3 p = UIcamera.WorldToScreenPoint(transform.position);
		
		panCenter.Set( p.x,p.y );
		
		
		
			Debug.Log(panCenter);

		sprite =GetComponent<tk2dSprite>();
				
		sprite.color = new Color(1,1,1,0.6f);


	}

	void Update () {
		
		
			if(!isTouch){

				for(int a = 0;a<Input.touchCount;a++){

				Touch t = Input.GetTouch(a);

				
				Ray ray = UIcamera.ScreenPointToRay(t.position);
				RaycastHit hit;
				bool isCollider = collider.Raycast(ray, out hit, 100000000);					


				
				// The first touch that both hits the collider and has just begun is captured, and
				// fId then follows that finger across frames.
				if(isCollider && t.phase == TouchPhase.Began){
					
					isTouch = true;

					sprite.color = new Color(1,1,1,1);
					
					fId = t.fingerId;
									
					nowTouch = t;
					touchIndex = a;


					cPoint.Set( nowTouch.position.x,nowTouch.position.y );
					cPoint = cPoint - panCenter;
					
					sPoint =  cPoint;
					
						break;
				}
		
		
			}
	
			}else{



				for(int a = 0;a<Input.touchCount;a++){
					
					Touch t = Input.GetTouch(a);
					
					// The drag is released only when the tracked finger reports Ended.
					if(t.phase == TouchPhase.Ended&& t.fingerId == fId){
						
						
						isTouch = false;


sprite.color = new Color(1,1,1,0.6f);
						
						break;

					}

				}

			}
		
		
		
			if (isTouch) {

						foreach (Touch v in Input.touches) {
								
									if (v.fingerId == fId) { 	
											
											cPoint= v.position;
											
									}
								
								}


						cPoint = cPoint - panCenter;

							int dirA=0;

							// The sign comes from comparing the two offsets' slopes through Atan
							// of y over x, and Vector2.Angle gives the unsigned size of the sweep.
							float angleA = Mathf.Atan (cPoint.y / cPoint.x);
							float angleB = Mathf.Atan (sPoint.y / sPoint.x);


						if (angleA > angleB) {
								dirA =1;
						} else {
							dirA =-1;
						}

						nowAngle = dirA * Vector2.Angle (cPoint, sPoint);

						// The change is applied and sPoint advanced on each frame, so angle
						// accumulates small increments instead of measuring from where the drag
						// began.
						angle += nowAngle;
						nowAngle = 0;

						sPoint = cPoint;

						if (angle > 90) {	
							angle = 90;
						}

						if (angle < -90) {	
							angle = -90;
						}
						
						transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
						

						
						
						
						
						
						
						
						
						
				}else{
					// Ceil sends any positive angle back toward zero but only values at or below
					// -1 upward. From 0.2 with a 0.8 step, for example, it lands at -0.6 and stops
					// there.
					if(Mathf.Ceil(angle)>0){
						
						angle-=backSpeed*Time.deltaTime;
						
					}
					if(Mathf.Ceil(angle)<0){
						
						angle+=backSpeed*Time.deltaTime;
						
					}
						
						transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle));
						
						
				}
		
		
		dirvalue = angle /90;
	
		
				}
		
		
}
