/*
 * Drives the game scene through scripted sessions and checks what each step leaves behind:
 * dialogs, cameras, animations, saved preferences, popups, sounds and timer readings. Every test
 * starts from Start, which loads the Env1 level, resets the global time scale and preferences, and
 * returns the Env1 object whose Do method runs text commands ("touch", "wait", "stick", "jump",
 * "put") and returns a message that some tests check. Playing builds on Start by pressing Play and
 * waiting out the intro. The remaining helpers read state back out of the scene so the facts can
 * compare it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps static state: one test at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Each call wipes state that earlier tests leave behind, so a test can call it again midway to
	/// begin a second, independent scenario.
	/// </summary>
	static Env1 Start(int level, bool firstPlay = false)
	{
		// Silences the error stream so messages written there during the scene do not clutter the
		// test output.
		Console.SetError(TextWriter.Null);
		Application.LoadLevel("Env1");
		// The charging and water tests change the global time scale, so it is put back to 1 here
		// before anything waits.
		Time.timeScale = 1;
		// Preferences go to one fixed file in the temp folder and are cleared right away, so a
		// saved Earning or GameOver value from a previous test cannot leak in.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "goat-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Level", level);
		// With the tutorial key set to 1 the first-play tutorial is skipped; firstPlay leaves the
		// key unset so the tutorial test can see it.
		if (!firstPlay)
			PlayerPrefs.SetInt("tutorial", 1);
		return new Env1();
	}

	// Play pressed and the intro waited out.
	static Env1 Playing(int level)
	{
		Env1 env = Start(level);
		env.Do("touch PlayButton");
		// 12.2 seconds lies past the moment the intro test expects the gameplay camera to take
		// over (between 10.6 and 12.1 seconds after Play), so controls are live on return.
		env.Do("wait 12.2");
		return env;
	}

	static string Text(GameObject icon)
	{
		return icon.GetComponentInChildren<TextMesh>().text;
	}

	/// <summary>
	/// Lists the clip names the source's AudioSource has played, in order, so a test can check both
	/// which sounds played and how many.
	/// </summary>
	static string[] Played(GameObject source)
	{
		return source.GetComponent<AudioSource>().played.Select(c => c.name).ToArray();
	}

	static Vector3 GoatAt(Env1 env)
	{
		return env.goat.transform.position;
	}

	// The scene's timer, started by a caller for the duration.
	static GameTimer Timer(Env1 env, float duration)
	{
		GameTimer timer = env.objectives.gameTimer.GetComponent<GameTimer>();
		timer.SetTimeDuration(duration);
		timer.StartTime();
		return timer;
	}

	static TextMesh[] Popups()
	{
		// Score popups are found by their clone name, across the whole scene, each time this is
		// called; a popup destroyed in between no longer shows up.
		return Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Where(t => t.name == "ScorePopup(Clone)").ToArray();
	}

	[Fact]
	public void LevelStartSetsTheLevelsIconsOnTheSlotsOrGoesStraightToPlay()
	{
		AdNetwork.bannerHidden = false;
		// Level 3 is expected to show signboards "x3" in the first slot and the horse "x1" in the
		// fourth, with the ninja icon hidden.
		Env1 env = Start(3);
		Objectives o = env.objectives;
		env.Do("wait 0.02");
		Assert.True(AdNetwork.bannerHidden);
		Assert.Equal("x3", Text(o.signBoardObjective));
		Assert.Equal(o.place1.transform.position, o.signBoardObjective.transform.position);
		Assert.Equal("x1", Text(o.horseObjective));
		Assert.Equal(o.place4.transform.position, o.horseObjective.transform.position);
		Assert.False(o.ninjaObjective.activeSelf);

		// Level 0 is expected to skip the objectives dialog and go straight to play, which leaves
		// objective_chek at 1.
		env = Start(0);
		env.Do("wait 0.02");
		Assert.False(env.objectives.objectivesDialouge.activeSelf);
		Assert.False(env.objectives.helpButton.activeSelf);
		Assert.Equal(1, Objectives.objective_chek);
	}

	[Fact]
	public void TutorialShowsForFiveSecondsOnFirstPlayOnly()
	{
		Env1 env = Start(1, firstPlay: true);
		env.Do("wait 4.9");
		Assert.True(env.gamePlay.tutorialDialouge.activeInHierarchy);
		env.Do("wait 0.2");
		Assert.False(env.gamePlay.tutorialDialouge.activeInHierarchy);

		// The level is reloaded without Start, so the preferences, including any tutorial flag
		// from the first run, are kept; the tutorial must then stay hidden.
		Application.LoadLevel("Env1");
		env = new Env1();
		env.Do("wait 0.02");
		Assert.False(env.gamePlay.tutorialDialouge.activeInHierarchy);
	}

	[Fact]
	public void PlayButtonHidesTheDialogShowsTheTimerAndStartsTheIntro()
	{
		Env1 env = Start(1);
		Objectives o = env.objectives;
		env.Do("touch PlayButton");
		Assert.False(o.objectivesDialouge.activeSelf);
		Assert.True(o.gameTimer.activeSelf);
		Assert.True(o.joyStick_obj.GetComponent<JoyStick>().joystickEnabled);
		Assert.True(o.outerCam.animation.IsPlaying("intro"));
	}

	[Fact]
	public void IntroAttacksWithTheSnakeThenHandsOverToTheGameplayCamera()
	{
		Env1 env = Start(1);
		Objectives o = env.objectives;
		env.Do("touch PlayButton");
		// Times are measured from Play: the snake has not attacked at 10.3 s, attacks by 10.6 s,
		// and by 12.1 s the outer camera and snake give way to the gameplay camera and controls.
		env.Do("wait 10.3");
		Assert.False(o.out_snake.animation.IsPlaying("attack"));
		env.Do("wait 0.3");
		Assert.True(o.out_snake.animation.IsPlaying("attack"));
		Assert.True(o.outerCam.enabled);
		Assert.False(o.helpButton.renderer.enabled);

		env.Do("wait 1.5");
		Assert.False(o.outerCam.enabled);
		Assert.True(o.GamePlay_Cam.enabled);
		Assert.False(o.out_snake.activeSelf);
		Assert.True(o.snake1.activeSelf);
		Assert.True(o.helpButton.renderer.enabled && o.helpButton.GetComponent<DialogButton>().enabled);
		Assert.True(o.Jump_button.renderer.enabled && o.Jump_button.GetComponent<DialogButton>().enabled);
		Assert.True(o.joyStick_obj.GetComponent<JoyStick>().enabled);
		Assert.True(o.joystick1.renderer.enabled && o.joystick2.renderer.enabled);
	}

	[Fact]
	public void HelpShowsProgressAndTurnsTheJoystickOff()
	{
		Env1 env = Playing(1);
		Objectives o = env.objectives;
		env.Do("put ninjas Hurdle 0 0 Ninja");
		env.Do("wait 0.1");
		// With the dialog hidden the Play button is no longer shown, so Do is expected to report
		// that instead of pressing it.
		Assert.StartsWith("no shown button", env.Do("touch PlayButton"));
		env.Do("touch HelpButton");
		Assert.True(o.objectivesDialouge.activeSelf);
		Assert.Equal("1/1", Text(o.ninjaObjective));
		Assert.Equal("0/3", Text(o.signBoardObjective));
		// While the help dialog is open the joystick is off, so half a second of full forward
		// stick must leave the goat at the origin.
		env.Do("stick 0 1");
		env.Do("wait 0.5");
		Assert.Equal(Vector3.zero, GoatAt(env));
	}

	[Fact]
	public void SteeringMovesAndTurnsByTheJoystick()
	{
		Env1 env = Playing(1);
		env.Do("stick 0 1");
		env.Do("wait 1");
		// Full forward for 1 second is expected to carry the goat about 5 units along z.
		Assert.InRange(GoatAt(env).z, 4.9f, 5.3f);
		Assert.True(env.goat.animation.IsPlaying("move_alonge"));

		env.Do("stick 0 -0.4");
		env.Do("wait 0.98");
		// Pulling back at 0.4 for 0.98 s is expected to lose about 2 units, e.g. from about 5 down
		// to 2.9 to 3.3, which fits 5 units per second scaled by the stick.
		Assert.InRange(GoatAt(env).z, 2.9f, 3.3f);

		env.Do("stick 0.8 0.3");
		env.Do("wait 0.98");
		Vector3 forward = env.goat.transform.forward;
		// The heading is measured from +z toward +x in degrees, and after this stick input it is
		// expected to be 40, within a tenth.
		Assert.InRange(Math.Atan2(forward.x, forward.z) * 180 / Math.PI, 39.9, 40.1);
		Assert.InRange(Vector3.Distance(GoatAt(env), new Vector3(0, 0, 3.1f)), 3.6f, 4.2f);

		env.Do("stick 0 0");
		env.Do("wait 0.1");
		Assert.True(env.goat.animation.IsPlaying("idle_01"));
		env.Do("touch PauseButton");
		Vector3 paused = GoatAt(env);
		env.Do("stick 0 1");
		env.Do("wait 1");
		// Once paused, stick input for a full second must leave the position exactly where it was.
		Assert.Equal(paused, GoatAt(env));
	}

	[Fact]
	public void JumpButtonAndJumpInputLiftTheGoatWhileTheJoystickIsOn()
	{
		Env1 env = Playing(1);
		// Off an edge after standing, it falls from rest.
		env.goat.transform.position = new Vector3(0, 1, 0);
		env.Do("wait 0.1");
		// Falling from rest from y = 1, a tenth of a second is expected to drop the goat by only
		// 0.05 to 0.1.
		Assert.InRange(GoatAt(env).y, 0.9f, 0.95f);
		env.Do("wait 1");
		env.Do("touch JumpButton");
		Assert.True(GoatAt(env).y > 0);
		Assert.True(env.goat.animation.IsPlaying("stand_pose"));
		env.Do("wait 1");
		Assert.Equal(0, GoatAt(env).y);

		env.Do("jump");
		Assert.True(GoatAt(env).y > 0);
		env.Do("wait 1");

		// With help open the joystick is off, and the jump button is then expected to leave the
		// goat on the ground.
		env.Do("touch HelpButton");
		env.Do("touch JumpButton");
		Assert.Equal(0, GoatAt(env).y);
	}

	[Fact]
	public void ChargingSlowsTimeAndSwitchesCameraAndWaterSlowsTime()
	{
		Env1 env = Playing(1);
		env.Do("put ninjas Hurdle 0 9 Ninja");
		env.Do("stick 0 1");
		Assert.True(env.goat.animation.IsPlaying("attack"));
		Assert.True(env.goat.cam2.enabled && !env.goat.cam1.enabled);
		// Charging at a nearby ninja is expected to slow time to 0.2 and switch from cam1 to cam2.
		Assert.Equal(0.2f, Time.timeScale, 3);
		env.Do("stick 0 0");
		// Releasing the stick mid-charge is expected to give 0.23; 1.5 s later the normal camera
		// and time scale return.
		Assert.Equal(0.23f, Time.timeScale, 3);
		env.Do("wait 1.5");
		Assert.True(env.goat.cam1.enabled && !env.goat.cam2.enabled);
		Assert.Equal(1f, Time.timeScale);

		// Standing in a pond is expected to slow time to 0.9.
		env.Do("put pond water 0 0 Pond");
		env.Do("wait 0.02");
		Assert.Equal(0.9f, Time.timeScale, 3);
	}

	[Fact]
	public void EnemiesNearbyWalkTheirPathAndAllRestWhenNoneIsNear()
	{
		Env1 env = Start(1);
		env.Do("put lion Enemy 0 10 LION");
		env.Do("put lion Enemy 0 40 LION");
		env.Do("wait 0.5");
		// Lions are sorted by z so the one placed at 10 comes first regardless of the order the
		// scene returns them.
		GameObject[] lions = GameObject.FindGameObjectsWithTag("Enemy").OrderBy(l => l.transform.position.z).ToArray();
		Assert.True(lions[0].GetComponent<Way_Points>().enabled);
		// The nearby lion is expected to have moved off its spot along its path, while the one at
		// 40 stays exactly put.
		Assert.NotEqual(new Vector3(0, 0, 10), lions[0].transform.position);
		Assert.False(lions[1].GetComponent<Way_Points>().enabled);
		Assert.Equal(new Vector3(0, 0, 40), lions[1].transform.position);

		// With no enemy near, a lone zebra is expected to rest and play its eating idle instead of
		// walking.
		env = Start(1);
		env.Do("put zebra Enemy 0 40 ZEBRA");
		env.Do("wait 0.5");
		GameObject zebra = GameObject.Find("ZEBRA");
		Assert.False(zebra.GetComponent<Way_Points>().enabled);
		Assert.True(zebra.animation.IsPlaying("idleEat"));
	}

	[Fact]
	public void HitsAttackScoreWithAPopupAndStopTheStruck()
	{
		Env1 env = Start(1);
		GoatCollisionScript collisionScript = env.goat.GetComponent<GoatCollisionScript>();
		env.Do("put lion Enemy 0 0 LION");
		env.Do("put uncatagory Hurdle 0 0 people");
		env.Do("wait 0.02");
		GameObject lion = GameObject.Find("LION");
		Assert.True(env.goat.animation.IsPlaying("attack"));
		// A struck lion is expected to lose its Enemy tag, stop its path and play its death
		// animation.
		Assert.Equal("Untagged", lion.tag);
		Assert.False(lion.GetComponent<Way_Points>().enabled);
		Assert.True(lion.animation.IsPlaying("death"));
		Assert.False(collisionScript.Man1.animation.IsPlaying("walk") || collisionScript.Man11.animation.IsPlaying("walk"));
		Assert.True(collisionScript.girl.animation.IsPlaying("walk"));
		// Two popups are expected, 20 for the lion and 30 for the people, in that order.
		Assert.Equal(new[] { "20", "30" }, Popups().Select(p => p.text));
		env.Do("put wolf Enemy 0 0 Wolf 2");
		env.Do("wait 0.02");
		GameObject wolf = GameObject.Find("Wolf 2");
		Assert.True(wolf.animation.IsPlaying("Death"));

		env.Do("wait 1.1");
		Assert.True(wolf.animation.IsPlaying("lopp Sleep"));
		TextMesh popup = Popups()[0];
		// After 1.1 s the first popup is expected at scale 0.4, fully transparent and at height 1;
		// one more second later all popups are gone.
		Assert.Equal(0.4f, popup.transform.localScale.x, 2);
		Assert.Equal(0f, popup.color.a, 2);
		Assert.InRange(popup.transform.position.y, 0.99f, 1.01f);
		env.Do("wait 1");
		Assert.Empty(Popups());
	}

	[Fact]
	public void HitSoundsPlayOnTheCameraAndByNameOnTheGoat()
	{
		Env1 env = Start(1);
		env.Do("put cow Hurdle 0 0 Cow");
		env.Do("wait 0.02");
		// The hit sound is expected on the gameplay camera and the cow's own sound on the goat,
		// one each.
		Assert.Equal(new[] { "goatHitSound" }, Played(env.gamePlay.camera));
		Assert.Equal(new[] { "cowSound" }, Played(env.goat.gameObject));
	}

	[Fact]
	public void MeetingEveryObjectiveSavesTheEarningAndLoadsGameOver()
	{
		Env1 env = Start(1);
		env.Do("put ninjas Hurdle 0 0 Ninja");
		for (int i = 0; i < 3; i++)
			env.Do("put signBoards Hurdle 0 0 SignBoardss");
		Assert.Equal("loaded Game Over", env.Do("wait 1"));
		// Meeting the level 1 objectives (one ninja, three signboards) is expected to save an
		// Earning of 80 and mark the level complete.
		Assert.Equal(80, PlayerPrefs.GetInt("Earning"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void PauseStopsTheGoatAndResumeLetsItGo()
	{
		Env1 env = Playing(1);
		env.Do("touch PauseButton");
		Assert.True(env.gamePlay.pauseDialouge.activeSelf);
		Assert.False(env.objectives.joyStick_obj.GetComponent<JoyStick>().joystickEnabled);
		env.Do("stick 0 1");
		env.Do("jump");
		env.Do("wait 0.5");
		Assert.Equal(Vector3.zero, GoatAt(env));

		env.Do("touch ResumeButton");
		Assert.False(env.gamePlay.pauseDialouge.activeSelf);
		env.Do("wait 0.5");
		Assert.True(GoatAt(env).z > 2);
	}

	[Fact]
	public void RestartLoadsEnv1AndMainMenuLoadsTheMenu()
	{
		Env1 env = Start(1);
		env.Do("touch PlayButton");
		env.Do("touch PauseButton");
		// Do is expected to report the level it loads, here Env1 again; the second scenario
		// instead reports the main menu.
		Assert.Equal("loaded Env1", env.Do("touch RestartButton"));

		env = Start(1);
		env.Do("touch PlayButton");
		env.Do("touch PauseButton");
		Assert.Equal("loaded Main Menu", env.Do("touch MainMenuButton"));
	}

	[Fact]
	public void TimerBarIsDrawnOnceShownAndShrinksOverTheDuration()
	{
		Env1 env = Start(1);
		env.Do("wait 0.1");
		// Nothing is drawn before Play, so the drawn list stays empty.
		Assert.Empty(GUI.drawn);
		env.Do("touch PlayButton");
		env.Do("wait 0.02");
		// Each drawn entry pairs a rectangle (Key) with what was drawn there (Value); the timer
		// bar is the one named "timebar".
		Func<float> width = () => GUI.drawn.Single(d => d.Value.name == "timebar").Key.width;
		Assert.Equal(400, width());

		GameTimer timer = Timer(env, 10);
		env.Do("wait 5.01");
		float shrunk = width();
		// The full bar is 400 wide, and with 5 of 10 seconds gone it is expected at 400 * 5 / 10 =
		// 200, give or take 1.
		Assert.InRange(shrunk, 199f, 201f);
		// 5.01 s of waiting is expected to read as 5 seconds elapsed.
		Assert.Equal(5, timer.GetElapsedTime());

		timer.Pause();
		env.Do("wait 2");
		Assert.Equal(shrunk, width());
		Assert.Equal(5, timer.GetElapsedTime());
		timer.Resume();
		env.Do("wait 1");
		Assert.Equal(6, timer.GetElapsedTime());
		timer.Increment(2);
		// Increment(2) is expected to take 6 down to 4, and Decrement(1) to put 4 back up to 5.
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Decrement(1);
		Assert.Equal(5, timer.GetElapsedTime());
	}

	[Fact]
	public void AnimationEventPlaysARandomClipOfTheList()
	{
		Env1 env = Start(1);
		env.Do("touch PlayButton");
		env.Do("touch PauseButton");
		env.Do("wait 2.1");
		AnimationClip[] clips = env.goat.GetComponent<GoatAnimationSwitcher>().RandomAnimationNames;
		// After the pause, exactly one clip of the goat's random list is expected to be playing.
		Assert.Single(clips, c => env.goat.animation.IsPlaying(c.name));
	}

	[Fact]
	public void LevelCompletesOnlyWhenEveryCountIsDoneAndAbove15AtOnce()
	{
		Env1 env = Start(1);
		env.Do("put ninjas Hurdle 0 0 Ninja");
		env.Do("put signBoards Hurdle 0 0 SignBoardss");
		env.Do("put signBoards Hurdle 0 0 SignBoardss");
		env.Do("wait 1");
		// One ninja and two of three signboards leave a count unfinished, so the level must not
		// unload and GameOver stays empty.
		Assert.False(env.unloaded);
		Assert.Equal("", PlayerPrefs.GetString("GameOver"));

		env = Start(16);
		// Level 16 is above 15 and is expected to complete at once, within the first frame.
		Assert.Equal("loaded Game Over", env.Do("wait 0.02"));
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void CountsStopAtZeroAndUnknownOrUnusedTagsChangeNothing()
	{
		Env1 env = Playing(1);
		// Counts are expected to stop at zero: a second ninja leaves "1/1", and a cow or rock,
		// whose tags level 1 does not use, change nothing.
		foreach (string thing in new[] { "ninjas Hurdle 0 0 Ninja", "ninjas Hurdle 0 0 Ninja", "cow Hurdle 0 0 Cow", "rocks Hurdle 0 0 Rock" })
			env.Do("put " + thing);
		env.Do("wait 0.1");
		env.Do("touch HelpButton");
		Assert.Equal("1/1", Text(env.objectives.ninjaObjective));
		Assert.Equal("0/3", Text(env.objectives.signBoardObjective));
		Assert.False(env.objectives.cowObjective.activeSelf);
	}

	[Fact]
	public void TheSameColliderAgainAndAnUntaggedEnemyGiveNoSecondHit()
	{
		Env1 env = Playing(1);
		env.Do("put ninjas Hurdle 0 0 Ninja");
		env.Do("put wolf Enemy 0 0 Wolf 2");
		env.Do("wait 0.02");
		env.Do("stick 0 -1");
		env.Do("wait 1");
		env.Do("stick 0 1");
		env.Do("wait 1.5");
		Assert.True(GoatAt(env).z > 1.5f);
		// Backing off and charging the same ninja again must not hit twice: two hit sounds in all
		// and a score of 70, of which 50 is the ninja.
		Assert.Equal(2, Played(env.gamePlay.camera).Length);
		Assert.Equal("70", Text(env.gamePlay.scoreObject));
	}

	[Fact]
	public void UnknownParentTagKeepsTheLastPoints()
	{
		Env1 env = Start(1);
		env.Do("put ninjas Hurdle 0 0 Ninja");
		env.Do("wait 0.02");
		env.Do("put rocks Hurdle 0 0 Rock");
		env.Do("wait 0.02");
		// The rock's unknown tag is expected to reuse the ninja's 50, giving popups 50 and 50 and
		// a score of 100.
		Assert.Equal(new[] { "50", "50" }, Popups().Select(p => p.text));
		Assert.Equal("100", Text(env.gamePlay.scoreObject));
	}

	[Fact]
	public void PauseDoesNothingBeforePlayAndHelpNothingWhilePaused()
	{
		Env1 env = Start(1);
		env.Do("touch PauseButton");
		Assert.False(env.gamePlay.pauseDialouge.activeSelf);
		// Before Play, Pause must not open its dialog and time_chek stays 0.
		Assert.Equal(0, GamePlay.time_chek);

		env.Do("touch PlayButton");
		env.Do("wait 12.2");
		env.Do("touch PauseButton");
		env.Do("touch HelpButton");
		Assert.False(env.objectives.objectivesDialouge.activeSelf);
		// Help while paused must not open the objectives dialog, and objective_chek is expected to
		// stay 1.
		Assert.Equal(1, Objectives.objective_chek);
	}

	[Fact]
	public void ToggleFiresOncePerDurationAndNotWhilePaused()
	{
		Env1 env = Playing(1);
		GameTimer timer = Timer(env, 2);
		env.Do("wait 1.5");
		// With a 2 second duration, Toggle is expected to be false at 1.5 s and true at 2.1 s.
		Assert.False(timer.Toggle());
		env.Do("wait 0.6");
		Assert.True(timer.Toggle());
		// A second call right away returns false, so each duration fires once.
		Assert.False(timer.Toggle());
		timer.Pause();
		env.Do("wait 3");
		// Three seconds paused do not count, so Toggle stays false until 2.1 s after Resume.
		Assert.False(timer.Toggle());
		timer.Resume();
		env.Do("wait 2.1");
		Assert.True(timer.Toggle());
	}

	[Fact]
	public void IncrementPastNowAndDecrementBelowZeroResetTheTimer()
	{
		Env1 env = Playing(1);
		GameTimer timer = Timer(env, 10);
		env.Do("wait 3");
		timer.Increment(5);
		// Increment(5) after 3 s would read -2 by the pattern in the timer bar test, but the
		// reading is expected to reset to 0.
		Assert.Equal(0, timer.GetElapsedTime());
		env.Do("wait 1");
		timer.Decrement(100);
		// Decrement(100) one second later is also expected to give 0 rather than 101.
		Assert.Equal(0, timer.GetElapsedTime());
	}
}
