/*
 * Smoothly follows an anchor that moves with the camera's original parent, while always looking at
 * looktarget.
 */
using UnityEngine;

public class ShipCamera : MonoBehaviour {

	public Transform looktarget;

	public Transform followcube;

		public float oldY;
	
	void Start () {
	
		GameObject cube = new GameObject();
		
		cube.name = "followcube";
		
		cube.transform.position = transform.position;
		
		// The anchor takes the camera's place under the old parent, and the camera moves up one
		// level. If that parent has no parent, the camera becomes a root object.
		cube.transform.parent =transform.parent;
		
		followcube = cube.transform;
		
		transform.parent = transform.parent.parent;
	
	}

	void Update () {

			// Each frame covers deltaTime*10 of the remaining gap, about 17% at 60 frames per
			// second, so the camera trails the anchor.
			transform.position = Vector3.Lerp(transform.position, followcube.position, Time.deltaTime*10);
		
			transform.LookAt(looktarget);
		
}
}
