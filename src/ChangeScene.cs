using UnityEngine;

/// <summary>
/// Scene changes by name. Time is set back to normal first, since the menus stop it.
/// </summary>
public class ChangeScene : MonoBehaviour {

	public static void StartChange(string name){

		Time.timeScale = 1;
		Application.LoadLevel(name);

	}
}
