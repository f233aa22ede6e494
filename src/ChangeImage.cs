/*
 * Swaps one tk2dSprite between two sprite ids; GameRunCtrl calls ShowType2 when pausing and
 * ShowType1 when resuming.
 */
using UnityEngine;

public class ChangeImage : MonoBehaviour {

		public tk2dSprite image;
		public string type1Id;
		public string type2Id;
		
		
		public void ShowType1(){
		
			image.SetSprite(type1Id);
		
	}
		
		public void ShowType2(){
			
			image.SetSprite(type2Id);
			
	}
}
