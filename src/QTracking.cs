/*
 * Holds game state shared through static fields: the current question ID, three answer flags set
 * by ButtonsInput, the running score, and the clip and pose arrays that Question picks from.
 */
using UnityEngine;
using UnityScript.Lang;

public class QTracking : MonoBehaviour{

public static int curID = 1;
public static int numQuestions = 0;
public static bool answer1 = false;
public static bool answer2 = false;
public static bool answer3 = false;
public static Array askedQuestions = new Array();

public AudioClip[] posSounds = new AudioClip[10];
public AudioClip[] negSounds = new AudioClip[10];
public AudioClip[] neuSounds = new AudioClip[10];
public static AudioClip[] posAudio = new AudioClip[10];
public static AudioClip[] negAudio = new AudioClip[10];
public static AudioClip[] neuAudio = new AudioClip[10];

public Texture2D[] posTextures = new Texture2D[10];
public Texture2D[] negTextures = new Texture2D[10];
public Texture2D[] neuTextures = new Texture2D[10];
public static Texture2D[] posPoses = new Texture2D[10];
public static Texture2D[] negPoses = new Texture2D[10];
public static Texture2D[] neuPoses = new Texture2D[10];

public static int score = 0;

	/// <summary>
	/// Publishes the inspector arrays through the statics by reference, so Question reads these
	/// same arrays; until this runs, the statics hold ten empty slots each.
	/// </summary>
	public void Main(){
		posAudio = posSounds;
		negAudio = negSounds;
		neuAudio = neuSounds;
		
		posPoses = posTextures;
		negPoses = negTextures;
		neuPoses = neuTextures;
	}

}
