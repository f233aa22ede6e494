/*
 * Starts the attached overlay hidden at zero scale, and Show and Hide toggle it between full and
 * zero scale.
 */
using UnityEngine;

public class BlackBg : MonoBehaviour {
	

	void Start () {
		transform.localScale = new Vector3(0,0,0);
	}
	

	public void Show(){
		transform.localScale = new Vector3(1,1,1);
		
	}

	public void Hide(){
		transform.localScale = new Vector3(0,0,0);
		
	}

}
