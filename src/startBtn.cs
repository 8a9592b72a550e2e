/*
 * Plays startAudio once, then waits for the clip's length before loading the intro scene.
 */
using UnityEngine;
using System.Collections;

public class startBtn : MonoBehaviour {

public AudioClip startAudio;

	public void doInterview(){
		audio.PlayOneShot(startAudio);
		StartCoroutine(gotoScene());
	}
	
	public IEnumerator gotoScene() {
		yield return new WaitForSeconds(startAudio.length);
		Application.LoadLevel("intro");
	}
}
