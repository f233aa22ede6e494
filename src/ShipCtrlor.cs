using UnityEngine;

/// <summary>
/// Mirrors whether a tk2dButton is held, setting isPress from the button's down and up events.
/// </summary>
public class ShipCtrlor : MonoBehaviour {

		public tk2dButton ctrltor;

	public bool isPress;
	
	void Start () {
	
				ctrltor.ButtonUpEvent += new tk2dButton.ButtonHandlerDelegate (OnUp);
				ctrltor.ButtonDownEvent += new tk2dButton.ButtonHandlerDelegate (OnDown);
		
	}
	

	
	void OnDown(tk2dButton evt){
		
		
		
		
		
		isPress = true;
		
		
		
	}
	
	void OnUp(tk2dButton evt){
		
		
		
		
		
		
		
		
		
		
		
		isPress = false;
		
		
	}
}
