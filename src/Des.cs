/*
 * Plays its effect on Start when sound is on, and destroys its object on Dispose.
 */
using UnityEngine;

public class Des : MonoBehaviour {

		public AudioSource effect;
		
		void Start () {
			if(Main.GetSingle().isSoundOn)
				effect.Play();
		}
		

		public void Dispose(){
		
			Destroy(gameObject);
		
	}
}
