/*
 * Each instance holds one question with three answers. The instance whose unqID matches
 * QTracking.curID writes its text to the shared UI each frame and reacts to the answer flags set
 * by ButtonsInput. A chosen answer runs a coroutine that changes the shared score according to
 * that answer's Pos/Neg/Neu flags. It also plays a random clip and sets a pose on the Kat object
 * for the clip's length. It then re-enables the buttons and moves curID to that answer's follow-up
 * ID, reading clips and poses from QTracking's static arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Guarantees the AudioSource that the audio property plays clips through.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Question : MonoBehaviour {

public int unqID = 1;

public Text questionObj;
public Text answerObj1;
public Text answerObj2;
public Text answerObj3;
public Text scoreObj;

private GameObject Kat;

public string question;
public string answer1;
public bool answer1Pos;
public bool answer1Neg;
public bool answer1Neu;
public bool isAudio1;
public int followUpID1; 
public string answer2;
public bool answer2Pos;
public bool answer2Neg;
public bool answer2Neu;
public bool isAudio2;
public int followUpID2;
public string answer3;
public bool answer3Pos;
public bool answer3Neg;
public bool answer3Neu;
public bool isAudio3;
public int followUpID3;

	public void Start () {
	// Looked up by name once; the answer coroutines change this object's material texture.
	Kat = GameObject.Find("Kat");
	}

	public void Update () {
		
		// Only the active question updates the shared text fields and consumes the flags, so many
		// Question objects can share one set of UI.
		if(unqID == QTracking.curID){
			questionObj.text = question;
			answerObj1.text = answer1;
			answerObj2.text = answer2;
			answerObj3.text = answer3;
			
			// Flags are tested in order, so if several were set in one frame, only the first
			// starts a coroutine this frame.
			if(QTracking.answer1)
				StartCoroutine(doAnswer1());
			else if (QTracking.answer2)
				StartCoroutine(doAnswer2());
			else if (QTracking.answer3)
				StartCoroutine(doAnswer3());
		}
		
		// Checked by every instance each frame: reaching curID 16 ends the game, e.g. a score of
		// 30 loads win while 0 or less loads lose.
		if(QTracking.curID == 16)
			if(QTracking.score > 0)
				Application.LoadLevel("win");
			else
				Application.LoadLevel("lose");
	    
	}
	
	public IEnumerator doAnswer1() {
		// Cleared first so Update does not start a second copy of this coroutine on the next
		// frame.
		QTracking.answer1 = false;
		
		// Random.Range with ints excludes the upper bound, so a ten-slot array gives indices 0 to
		// 9.
		AudioClip newAudio = QTracking.posAudio[Random.Range(0, QTracking.posAudio.Length)];
		AudioClip newAudioNeg = QTracking.negAudio[Random.Range(0, QTracking.negAudio.Length)];
		AudioClip newAudioNeu = QTracking.neuAudio[Random.Range(0, QTracking.neuAudio.Length)];
		
		Texture2D newPose = QTracking.posPoses[Random.Range(0, QTracking.posPoses.Length)];
		Texture2D newPoseNeg = QTracking.negPoses[Random.Range(0, QTracking.negPoses.Length)];
		
		// The three blocks are separate ifs, so an answer with several flags set runs each in
		// turn; with none set, it moves straight on.
		if(answer1Pos == true && isAudio1 == true){
			QTracking.score += 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudio);
			Kat.renderer.material.mainTexture = newPose;
			// Holds the positive pose until the clip ends, then returns to neuPoses[0].
			yield return new WaitForSeconds(newAudio.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		if(answer1Neg == true && isAudio1 == true){
			QTracking.score -= 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeg);
			Kat.renderer.material.mainTexture = newPoseNeg;
			yield return new WaitForSeconds(newAudioNeg.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}	
		if(answer1Neu == true && isAudio1 == true){
			// A neutral answer adds half the positive amount: from 20, the score becomes 30.
			QTracking.score += 10;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeu);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			yield return new WaitForSeconds(newAudioNeu.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}	
		
		ButtonsInput.activeB = true;
		// Switching curID hands control to the Question whose unqID equals followUpID1 on its next
		// Update.
		QTracking.curID = followUpID1;
	    yield return null;
	}
	
	public IEnumerator doAnswer2() {
		// Same flow as doAnswer1, using answer 2's flags and follow-up ID.
		QTracking.answer2 = false;
		
		AudioClip newAudio = QTracking.posAudio[Random.Range(0, QTracking.posAudio.Length)];
		AudioClip newAudioNeg = QTracking.negAudio[Random.Range(0, QTracking.negAudio.Length)];
		AudioClip newAudioNeu = QTracking.neuAudio[Random.Range(0, QTracking.neuAudio.Length)];
		
		Texture2D newPose = QTracking.posPoses[Random.Range(0, QTracking.posPoses.Length)];
		Texture2D newPoseNeg = QTracking.negPoses[Random.Range(0, QTracking.negPoses.Length)];
		
		if(answer2Pos == true && isAudio2 == true){
			QTracking.score += 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudio);
			Kat.renderer.material.mainTexture = newPose;
			yield return new WaitForSeconds(newAudio.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		if(answer2Neg == true && isAudio2 == true){
			QTracking.score -= 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeg);
			Kat.renderer.material.mainTexture = newPoseNeg;
			yield return new WaitForSeconds(newAudioNeg.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		if(answer2Neu == true && isAudio2 == true){
			QTracking.score += 10;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeu);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			yield return new WaitForSeconds(newAudioNeu.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		
		ButtonsInput.activeB = true;
		QTracking.curID = followUpID2;
		yield return null;  
	}
	
		public IEnumerator doAnswer3() {
		// Same flow as doAnswer1, for the third answer.
		QTracking.answer3 = false;
		
		AudioClip newAudio = QTracking.posAudio[Random.Range(0, QTracking.posAudio.Length)];
		AudioClip newAudioNeg = QTracking.negAudio[Random.Range(0, QTracking.negAudio.Length)];
		AudioClip newAudioNeu = QTracking.neuAudio[Random.Range(0, QTracking.neuAudio.Length)];
		
		Texture2D newPose = QTracking.posPoses[Random.Range(0, QTracking.posPoses.Length)];
		Texture2D newPoseNeg = QTracking.negPoses[Random.Range(0, QTracking.negPoses.Length)];
		

		
		if(answer3Pos == true && isAudio3 == true){
			QTracking.score += 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudio);
			Kat.renderer.material.mainTexture = newPose;
			yield return new WaitForSeconds(newAudio.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		if(answer3Neg == true && isAudio3 == true){
			QTracking.score -= 20;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeg);
			Kat.renderer.material.mainTexture = newPoseNeg;
			yield return new WaitForSeconds(newAudioNeg.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		if(answer3Neu == true && isAudio3 == true){
			QTracking.score += 10;
			scoreObj.text = "Score: " + QTracking.score;
			audio.PlayOneShot(newAudioNeu);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			yield return new WaitForSeconds(newAudioNeu.length);
			Kat.renderer.material.mainTexture = QTracking.neuPoses[0];
			ButtonsInput.activeB = true;
		}
		
		ButtonsInput.activeB = true;
		QTracking.curID = followUpID3;
		yield return null;
	}
}
