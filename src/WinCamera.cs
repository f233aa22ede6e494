using UnityEngine;

/// <summary>
/// Keeps a camera disabled during play. Once GameRunCtrl reports a win, it enables the camera and
/// turns it toward the object named "Ship" each frame.
/// </summary>
public class WinCamera : MonoBehaviour {

	private Transform ship;


	void Start () {

		ship = GameObject.Find("Ship").transform;
			
		gameObject.camera.enabled =false;

			
		
			
	}

	void Update () {

		if(Main.GetSingle().gamerunctrl.iswin){
			
			gameObject.camera.enabled = true;

			
			if(gameObject.camera.enabled){
				
				transform.LookAt(ship);
			}
			
		}
	
	}
}
