/*
 * Drives the gameplay scene with command strings passed to Run and checks camera placement, the
 * achievement popup's timing, the achievements page, list scrolling, the time-up page and sound
 * calls. It reads the text Run returns, named objects and static state. Static fields set between
 * Run calls take effect in the steps that follow.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The gameplay scene's jobs, driven from the start with the calls the gameplay code would make.
/// </summary>
public class GameplayTests : SceneTest {
	/// <summary>
	/// Each row gives the controller, the back-move flag, the object whose position the camera must
	/// end at and its final yaw; only the touch row ends turned, at 315 degrees.
	/// </summary>
	[Theory]
	[InlineData(eCONTROLLER_TYPE.TILT, false, "MoveBackPos", 0f)]
	[InlineData(eCONTROLLER_TYPE.TILT, true, "MoveFrowardPos", 0f)]
	[InlineData(eCONTROLLER_TYPE.TOUCH, false, "carAngle", 315f)]
	public void CameraSnapsForwardThenEasesToItsControllersPlaceLookingAtTheGoat(eCONTROLLER_TYPE controller, bool moveBack, string place, float yaw) {
		Run("load Village_Theme");
		GameplayManager.Instance.mGameContoller = controller;
		GlobalVariables.g_bIsMoveBack = moveBack;
		// Both flags are set after the load and before any wait. 0.02 s later every row, even a
		// back-moving one, expects the camera within 1 unit of MoveFrowardPos.
		Run("wait 0.02");
		Assert.True(Vector3.Distance(Named("MoveFrowardPos").transform.position, Camera.main.transform.position) < 1f);
		Run("wait 8");
		Near(Named(place).transform.position, Camera.main.transform.position);
		Assert.True(Math.Abs(Camera.main.transform.eulerAngles.y - yaw) < 0.1f);
	}

	[Fact]
	public void AchievementPopupRunsItsTimeline() {
		// Id 2 must pick the AchievementBadge2 texture and switch the state to
		// AchievementAnimation at once.
		string output = Run("load Village_Theme", "send AchievementPopup StartAnimationForAchievements 2");
		Assert.Contains("Sound: play Achievement", output);
		Assert.Equal(eGAME_STATE.AchievementAnimation, GameplayManager.Instance.mGameState);
		Assert.Equal("AchievementBadge2", Named("AchievementPopup").renderer.material.mainTexture.name);
		// Elapsed seconds: no flare at 2.45, a flare clone by 2.55, and none by 5.55 while the
		// state is still AchievementAnimation. The stop sound and PlayState follow by 6.55.
		Run("wait 2.45");
		Assert.Null(GameObject.Find("FlareParticle(Clone)"));
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("FlareParticle(Clone)"));
		Run("wait 3");
		Assert.Null(GameObject.Find("FlareParticle(Clone)"));
		Assert.Equal(eGAME_STATE.AchievementAnimation, GameplayManager.Instance.mGameState);
		Assert.Contains("Sound: stop Achievement", Run("wait 1"));
		Assert.Equal(eGAME_STATE.PlayState, GameplayManager.Instance.mGameState);
	}

	[Fact]
	public void AchievementIdAboveTheTextureCountDoesNothing() {
		// With the load's own scene line stripped the output must be blank, so id 6, past the
		// badge textures, starts no sound and leaves PlayState.
		Assert.Empty(Run("load Village_Theme", "send AchievementPopup StartAnimationForAchievements 6", "wait 3").Replace("Scene: Village_Theme", "").Trim());
		Assert.Equal(eGAME_STATE.PlayState, GameplayManager.Instance.mGameState);
	}

	[Fact]
	public void AchievementsPageShowsProgressAndMarksCompletion() {
		Run("load Village_Theme", "show AchievementsPage");
		Assert.Equal("Achievement 1", Named("Achievement1Title").guiText.text);
		Assert.Equal("Goal of achievement 1", Named("Achievement1Description").guiText.text);
		Assert.Equal("0/200", Named("Achievement1Progress").guiText.text);
		// Reaching the 200 target must print completion within 0.1 s and store AchievementBool1 as
		// 1; after reopening, the progress label is hidden.
		Assert.Contains("Achievements Completed -- ", Run("pref AchievementCurVal1 200", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("AchievementBool1"));
		Run("hide AchievementsPage", "show AchievementsPage");
		Assert.False(Named("Achievement1Progress").activeSelf);
		Assert.Equal("0/500", Named("Achievement2Progress").guiText.text);
	}

	[Fact]
	public void TargetsAreSeededOnceAndUnfinishedCountersZeroedOnEachLoad() {
		// The first load replaces the preset target 50 with 200 and zeroes the preset counter 100.
		// A target set again before a second load stays, so the default is written only once.
		Run("pref AchievementTarget1 50", "pref AchievementCurVal2 100", "load Village_Theme", "show AchievementsPage");
		Assert.Equal("0/200", Named("Achievement1Progress").guiText.text);
		Assert.Equal("0/500", Named("Achievement2Progress").guiText.text);
		Run("pref AchievementTarget1 50", "load Village_Theme", "show AchievementsPage");
		Assert.Equal("0/50", Named("Achievement1Progress").guiText.text);
	}

	[Fact]
	public void DragScrollsTheListPastItsLimitsThenItEasesBack() {
		// A 100 drag carries the list above 0.5 at once. After 3 s it rests at 0.3, its upper
		// limit, and a -100 drag then settles it at 0.
		Run("load Village_Theme", "show AchievementsPage", "drag 100", "wait 0.1");
		Assert.True(Named("AchievementsList").transform.position.y > 0.5f);
		Run("wait 3");
		Assert.InRange(Named("AchievementsList").transform.position.y, 0.29f, 0.31f);
		Run("drag -100", "wait 3");
		Assert.InRange(Named("AchievementsList").transform.position.y, -0.01f, 0.01f);
	}

	[Fact]
	public void TimeUpPageFadesTheScoresInAndBlocksTapsUntilTheButtonsAreIn() {
		// Times after the page opens: at 0.5 s the score is invisible at its set place; by 2.0 s
		// the stored scores show and the flag is true; by 2.5 s it is false.
		Run("pref CurrentScore 120", "pref TotalPointsScored 3400", "load Village_Theme", "show TimeUpPage", "wait 0.5");
		Assert.Equal(0f, Named("Score").guiText.color.a);
		Near(new Vector3(0.48f, 0.66f, 4f), Named("Score").transform.position);
		Run("wait 1.5");
		Assert.True(GlobalVariables.g_bIsAnimationAvaliable);
		Assert.Equal("120", Named("Score").guiText.text);
		Assert.Equal("3400", Named("TotalScore").guiText.text);
		Assert.Equal(1f, Named("TotalScore").guiText.color.a);
		Run("wait 0.5");
		Assert.False(GlobalVariables.g_bIsAnimationAvaliable);
	}

	[Fact]
	public void SoundCallsPlayTheirClipsAndTheWalkLoopsUntilStopped() {
		// Only the walk sound loops: its source stays playing after true and stops, printing a
		// stop line, after false.
		string output = Run("load Village_Theme", "send SoundHandler PlayButtonClick", "send SoundHandler PlayOnHitObjects",
			"send SoundHandler PlayGoatMakingNoise", "send SoundHandler PlayGoatWalkSound true");
		Assert.Contains("Sound: play ButtonClick", output);
		Assert.Contains("Sound: play Hit", output);
		Assert.Contains("Sound: play GoatNoise", output);
		Assert.Contains("Sound: play GoatWalk (loop)", output);
		Assert.True(SoundHandler.Instance.mGoatWalkSource.isPlaying);
		Assert.Contains("Sound: stop GoatWalk", Run("send SoundHandler PlayGoatWalkSound false"));
		Assert.False(SoundHandler.Instance.mGoatWalkSource.isPlaying);
	}
}
