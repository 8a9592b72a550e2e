/*
 * Loads the credits scene when its handler doCredits is called.
 */
using UnityEngine;

public class creditsBtn : MonoBehaviour {

	public void doCredits(){
		Application.LoadLevel("credits");
	}
}
