// Does the Unity host's part on the stand-in: builds the scenes' objects, with blank placeholder art and sounds,
// turns the words typed into button clicks and runs the frames.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps in statics the objects that Main, Click and RunFrames share; BuildMenu and BuildInterview
/// refill them.
/// </summary>
public static class Program {

public static startBtn start;
public static creditsBtn credits;
public static ButtonsInput buttons;
public static AudioSource sound;
/// <summary>
/// Index 0 is the question, 1 to 3 the answers and 4 the score, as Ask wires them.
/// </summary>
public static Text[] labels = new Text[5];
public static Renderer kat;
/// <summary>
/// Last texture printed for Kat; it starts null, so Kat's first pose is always printed.
/// </summary>
static Texture2D pose;

	public static void Main() {
		BuildMenu();
		Console.WriteLine("Menu: type start or credits; in the interview, 1, 2 or 3 to answer");
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Taken before the clicks, so a level loaded by a click itself, as credits does, or by
			// a coroutine during the frames both count.
			string level = Application.loadedLevelName;
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				Click(word);
			RunFrames();
			bool loaded = Application.loadedLevelName != level;
			// LoadLevel clears every object and coroutine, so the interview must be rebuilt here
			// and its first frames run.
			if (loaded && Application.loadedLevelName == "intro") {
				Console.WriteLine("Loaded: intro");
				BuildInterview();
				RunFrames();
			}
			if (buttons != null)
				Console.WriteLine(labels[0].text + "\n 1: " + labels[1].text + "\n 2: " + labels[2].text + "\n 3: " + labels[3].text + "\n" + labels[4].text);
			// Any level other than intro, such as credits, win or lose, ends the program once its
			// name is printed.
			if (loaded && Application.loadedLevelName != "intro") {
				Console.WriteLine("Loaded: " + Application.loadedLevelName);
				return;
			}
		}
	}

	public static void BuildMenu() {
		GameObject menu = new GameObject("Menu");
		sound = menu.AddComponent<AudioSource>();
		start = menu.AddComponent<startBtn>();
		// The tests expect intro to load no sooner than this length after the click.
		start.startAudio = new AudioClip { name = "start", length = 1 };
		credits = menu.AddComponent<creditsBtn>();
	}

	// a word with no button in the current scene does nothing
	public static void Click(string word) {
		if (word == "start")
			start?.doInterview();
		else if (word == "credits")
			credits?.doCredits();
		else if (word == "1")
			buttons?.doAnswer1();
		else if (word == "2")
			buttons?.doAnswer2();
		else if (word == "3")
			buttons?.doAnswer3();
	}

	// runs the frames until no coroutine waits, and tells each clip played and each pose of Kat's
	static void RunFrames() {
		// Application.Frame returns true while a coroutine still waits, so the loop ends only when
		// none is left.
		bool waits;
		do {
			waits = Application.Frame();
			foreach (AudioClip clip in sound.played)
				Console.WriteLine("Clip: " + clip.name);
			// Cleared after printing so each clip is told once.
			sound.played.Clear();
			// Compared by reference with the last texture printed, so only a change of pose is
			// told.
			if (kat != null && kat.material.mainTexture != pose) {
				pose = kat.material.mainTexture;
				Console.WriteLine("Kat: " + pose.name);
			}
		} while (waits);
	}

	public static void BuildInterview() {
		// Nulled so that typing start or credits during the interview does nothing, through
		// Click's null checks.
		start = null;
		credits = null;
		kat = new GameObject("Kat").AddComponent<Renderer>();
		GameObject room = new GameObject("Interview");
		QTracking tracking = room.AddComponent<QTracking>();
		tracking.posSounds = Placeholders<AudioClip>("positive clip");
		tracking.negSounds = Placeholders<AudioClip>("negative clip");
		tracking.neuSounds = Placeholders<AudioClip>("neutral clip");
		tracking.posTextures = Placeholders<Texture2D>("positive pose");
		tracking.negTextures = Placeholders<Texture2D>("negative pose");
		tracking.neuTextures = Placeholders<Texture2D>("neutral pose");
		// Filled before Ask runs, because every Question takes its Text fields from this array.
		for (int i = 0; i < labels.Length; i++)
			labels[i] = room.AddComponent<Text>();
		buttons = room.AddComponent<ButtonsInput>();
		Ask(1, "Why do you want to work here?", "I love what you make.", "I need the money.", "It's close to home.", 2);
		Ask(2, "What is your greatest weakness?", "I work too hard.", "Mornings.", "I'd rather not say.", 3);
		// Question 3 leads to id 16, which the tests show ends the interview with win or lose
		// depending on the score.
		Ask(3, "Where do you see yourself in five years?", "Leading a team here.", "In your chair.", "Not sure yet.", 16);
		// RunFrames now drains the interview object's AudioSource, found through the audio
		// property.
		sound = buttons.audio;
		// Kat starts in neutral pose 0, the pose the tests expect her back in after each reaction.
		kat.material.mainTexture = tracking.neuTextures[0];
	}

	static T[] Placeholders<T>(string name) where T : UnityEngine.Object, new() {
		T[] placeholders = new T[2];
		for (int i = 0; i < placeholders.Length; i++) {
			// Names carry the index, as in positive pose 0 and positive pose 1; the new()
			// constraint lets this initializer build any such asset type.
			placeholders[i] = new T { name = name + " " + i };
			// Only clips get a length, 1 second each.
			if (placeholders[i] is AudioClip clip)
				clip.length = 1;
		}
		return placeholders;
	}

	static void Ask(int id, string text, string positive, string negative, string neutral, int next) {
		// Every question goes on the single Interview object, which must already exist.
		Question question = GameObject.Find("Interview").AddComponent<Question>();
		question.unqID = id;
		question.questionObj = labels[0];
		question.answerObj1 = labels[1];
		question.answerObj2 = labels[2];
		question.answerObj3 = labels[3];
		question.scoreObj = labels[4];
		question.question = text;
		question.answer1 = positive;
		question.answer2 = negative;
		question.answer3 = neutral;
		// Answer 1 is positive, 2 negative and 3 neutral; the tests expect scores of 20, -20 and
		// 10 for them.
		question.answer1Pos = question.answer2Neg = question.answer3Neu = true;
		question.isAudio1 = question.isAudio2 = question.isAudio3 = true;
		// All three answers lead to the same next question, so the path through ids 1, 2, 3 and 16
		// does not depend on the choice.
		question.followUpID1 = question.followUpID2 = question.followUpID3 = next;
	}
}
