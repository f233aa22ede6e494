/*
 * Button color component that opens a store search address when pressed. If that call throws, it
 * opens a web store address instead.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/Button")]
public class moregames : UIButtonColor
{
	
	void OnPress (bool isPressed) 
	{		
		// Acts only on press-down and ignores release.
		if (!isPressed) return;
		try
		{
		Application.OpenURL("market://search?q=pub:WelbeVel");
		}
		catch {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=WelbeVel");
		}
	}
}
