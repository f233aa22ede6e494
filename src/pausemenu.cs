using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Pause or lose panel, kept at scale 0 until shown; showing it stops the race.
/// </summary>
public class pausemenu : MonoBehaviour {

	void Start () {

		transform.localScale = new Vector3(0,0,0);

	}

	public void Show(){

		// Time is frozen, so the tween runs in unscaled time.
		Time.timeScale =0;
		HOTween.Kill(transform);
		HOTween.To (transform, 0.5f, new TweenParms ()
		            .Prop ("localScale", new Vector3(1,1,1))
		            .UpdateType (UpdateType.TimeScaleIndependentUpdate)
		            .Ease (EaseType.EaseOutBack));

	}

	public void Hide(){

		Time.timeScale =1;
		HOTween.Kill(transform);
		HOTween.To (transform, 0.5f, new TweenParms ()
		            .Prop ("localScale", new Vector3(0,0,0))
		            .UpdateType (UpdateType.TimeScaleIndependentUpdate)
		            .Ease (EaseType.EaseInBack));

	}
}
