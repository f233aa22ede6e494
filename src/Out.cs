/*
 * Hides this object's renderer on start while leaving the object itself active.
 */
using UnityEngine;

public class Out : MonoBehaviour {

	
	
	void Start () {
		gameObject.renderer.enabled = false;
	}
}
