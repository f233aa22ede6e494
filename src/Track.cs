/*
 * Drives a boat's wake trail. Each physics step, it sets the trail's alpha from the boat's speed
 * relative to its maximum, scrolls the material's main texture by that speed, and stops emitting
 * while the boat moves backwards. Once clearTime runs out, HOTween fades the trail to transparent,
 * and Fresh then clears it and restarts the ten-second timer.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class Track : MonoBehaviour {
	public Material im;
	public SplineTrailRenderer sp;
	public DW_BoatController ship;
	public float speed=10;
	public float clearTime=10.0f;	
	public Vector2 offset = new Vector2 (0, 0);
	public float alpha;
	public float oldalpha;
	// Use this for initialization
	void Start () 
	{
	
	}
	void Fresh(){
		sp.Clear ();
		clearTime = 10.0f;
		sp.vertexColor =new Color(1,1,1,alpha);

		}
	void FixedUpdate () 
	{
		// Scaled so that full speed gives 2 and half speed gives 1. The result is used as both
		// alpha and scroll rate.
		speed = ship.MovementSpeed / ship.movementSpeedMax * 2f;
		if(clearTime>0){
		clearTime-=Time.deltaTime;
		alpha=speed;
		sp.vertexColor =new Color(1,1,1,alpha);
		}else {
			HOTween.To(sp,0.5f, new TweenParms().Prop("vertexColor", new Color(1,1,1,0)).OnComplete(Fresh));
		}
		if (ship.MovementSpeed < 0f) {
			sp.emit = false;
		} else if (!sp.emit) {
			sp.emit = true;
			sp.Clear ();
		}
		offset.x += speed * Time.deltaTime;
		im.SetTextureOffset("_MainTex", offset);
	}
}
