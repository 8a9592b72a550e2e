/*
 * Drives the scripts through Program's builders and Click, steps frames with Application.Frame,
 * and checks the levels loaded, the labels, Kat's texture and the clips played. Each test starts
 * from the constructor's reset, because LoadLevel(null) clears the scene and coroutines but the
 * scripts' statics would carry over. Time.time is never reset, so timings are measured from a
 * value taken inside the test.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the scripts keep their state in statics.
public class Tests {

	public Tests() {
		// Besides clearing, this sets the level name to null, which the start test expects to stay
		// null after the first frame.
		Application.LoadLevel(null);
		QTracking.curID = 1;
		QTracking.score = 0;
		QTracking.answer1 = QTracking.answer2 = QTracking.answer3 = false;
		ButtonsInput.activeB = true;
	}

	/// <summary>
	/// Steps frames until no coroutine waits, like Program.RunFrames but without printing.
	/// </summary>
	static void RunFrames() {
		while (Application.Frame()) {
		}
	}

	[Fact]
	public void StartPlaysItsClipAndLoadsTheInterviewOnceItIsOver() {
		Program.BuildMenu();
		float clicked = Time.time;
		Program.Click("start");
		Assert.Equal(new[] { Program.start.startAudio }, Program.sound.played);
		Application.Frame();
		Assert.Null(Application.loadedLevelName);
		RunFrames();
		Assert.Equal("intro", Application.loadedLevelName);
		// Game time advances 0.1 seconds a frame, so intro may load only after the clip's length
		// of 1 has elapsed, at least ten frames.
		Assert.True(Time.time - clicked >= Program.start.startAudio.length);
	}

	[Fact]
	public void CreditsLoadsTheCredits() {
		Program.BuildMenu();
		Program.Click("credits");
		// No frame runs, so the load must happen inside the click itself.
		Assert.Equal("credits", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("1", "Score: 20", "positive pose", "positive clip")]
	[InlineData("2", "Score: -20", "negative pose", "negative clip")]
	[InlineData("3", "Score: 10", "neutral pose 0", "neutral clip")]
	public void AnswerMakesKatReactOnceThenAsksTheFollowUp(string button, string score, string pose, string clip) {
		Program.BuildInterview();
		// This first frame runs each behaviour's Main and Start, after which question 1 must be on
		// the labels.
		Application.Frame();
		Assert.Equal("Why do you want to work here?", Program.labels[0].text);
		Assert.Equal("I love what you make.", Program.labels[1].text);
		Program.Click(button);
		Application.Frame();
		// A different answer clicked during the reaction; the unchanged score asserted next shows
		// it was ignored.
		Program.Click(button == "1" ? "2" : "1");
		Assert.Equal(score, Program.labels[4].text);
		Assert.StartsWith(pose, Program.kat.material.mainTexture.name);
		RunFrames();
		// Single proves exactly one clip played in all, since nothing in these tests clears
		// sound.played.
		Assert.StartsWith(clip, Assert.Single(Program.sound.played).name);
		Assert.Equal(score, Program.labels[4].text);
		Assert.Equal("neutral pose 0", Program.kat.material.mainTexture.name);
		Assert.True(ButtonsInput.activeB);
		Assert.Equal("What is your greatest weakness?", Program.labels[0].text);
	}

	[Fact]
	public void AnswerWithoutAudioAsksTheFollowUpWithTheButtonsFree() {
		Program.BuildInterview();
		((Question)GameObject.Find("Interview").GetComponent(typeof(Question))).isAudio1 = false;
		Program.Click("1");
		RunFrames();
		Assert.Equal("What is your greatest weakness?", Program.labels[0].text);
		Assert.True(ButtonsInput.activeB);
	}

	[Theory]
	[InlineData(10, "win")]
	[InlineData(0, "lose")]
	public void QuestionSixteenEndsTheInterview(int score, string level) {
		Program.BuildInterview();
		QTracking.score = score;
		// Jumping straight to id 16 skips the questions; a single frame must be enough for the
		// level to load.
		QTracking.curID = 16;
		Application.Frame();
		Assert.Equal(level, Application.loadedLevelName);
	}
}
