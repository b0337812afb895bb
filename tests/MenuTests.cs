/*
 * Plays the menu scene with taps, waits and preference settings passed to Run. It checks page
 * changes, button places, scene loads, store and ad calls and saved settings through object
 * states, static GlobalVariables and the text Run returns. ThemePage and GoatPage are step lists
 * joined with Then, so a test can start from a given page. Static fields set between Run calls
 * carry into later steps and later tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu scene's jobs, driven from the start as a player would.
/// </summary>
public class MenuTests : SceneTest {
	/// <summary>
	/// Waits out the intro before tapping Play, ending on the theme page.
	/// </summary>
	private static readonly string[] ThemePage = { "load Menu", "wait 6", "tap PlayButton", "wait 2" };
	/// <summary>
	/// Continues from the theme page through Village and Free Roam, ending on the goat page.
	/// </summary>
	private static readonly string[] GoatPage = Then(ThemePage, "tap VillageButton", "wait 2", "tap FreeRoamButton", "wait 2");
	/// <summary>
	/// Resting place of the slid-in Play button, checked whenever a test comes back to the menu.
	/// </summary>
	private static readonly Vector3 PlayInPlace = new Vector3(0.4f, 0.05f, 0);

	/// <summary>
	/// Concat and ToArray build a new array, so the shared step lists are never altered.
	/// </summary>
	private static string[] Then(string[] first, params string[] more) {
		return first.Concat(more).ToArray();
	}

	[Fact]
	public void IntroRunsMenuAdsFliesCameraInAndSlidesButtonsIn() {
		Assert.Contains("Ad SDK: actions for MENU_page", Run("load Menu", "wait 5"));
		Near(Named("MenuPagePos").transform.position, Camera.main.transform.position);
		Near(PlayInPlace, Named("PlayButton").transform.position);
	}

	[Fact]
	public void CentreTapCutsTheFlyInShortOnceTheButtonsAreIn() {
		// A centre tap at 0.1 s leaves the camera's tween running. A second tap at 1.0 s must end
		// it with the camera and Play button already in their final places.
		Run("load Menu", "wait 0.1", "tap 500 300");
		Assert.True(Camera.main.GetComponent<iTween>());
		Run("wait 0.9", "tap 500 300");
		Assert.False(Camera.main.GetComponent<iTween>());
		Near(Named("MenuPagePos").transform.position, Camera.main.transform.position);
		Near(PlayInPlace, Named("PlayButton").transform.position);
	}

	[Fact]
	public void PlayPathLoadsVillageThroughLoadingSceneAndRecordsTheChoice() {
		// Set to other values first, so the asserts below prove the menu choices were recorded.
		GlobalVariables.mGameTheme = eGAME_THEME.City;
		GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.TIME_TRIAL;
		Run(ThemePage);
		Assert.Equal("0", Named("ThemePoints").guiText.text);
		// With goat 1 shown, a centre tap on the goat page must load both the loading scene and
		// Village_Theme.
		string output = Run("tap VillageButton", "wait 2", "tap FreeRoamButton", "wait 2", "tap 500 300", "wait 0.1");
		Assert.Contains("LoadLevel: LoadingScene", output);
		Assert.Contains("LoadLevel: Village_Theme", output);
		Assert.True(GameplayManager.Instance);
		Assert.Equal(1, GlobalVariables.g_iCurrentGoatSelected);
		Assert.Equal(eGAMEPLAY_MODE.FREE_ROAM, GlobalVariables.mGamePlayMode);
		Assert.Equal(eGAME_THEME.Village, GlobalVariables.mGameTheme);
	}

	[Fact]
	public void BackButtonsReturnToThePageBefore() {
		// The theme back button returns to the menu within 2.5 s. The mode close and goat back
		// buttons both return to the theme page.
		Run(Then(ThemePage, "tap ThemeBackButton", "wait 2.5"));
		Assert.False(Named("ThemePage").activeSelf);
		Near(PlayInPlace, Named("PlayButton").transform.position);
		Run("tap PlayButton", "wait 2", "tap VillageButton", "wait 2", "tap ModeCloseButton", "wait 2");
		Assert.False(Named("ModePage").activeSelf);
		Assert.True(Named("ThemePage").activeSelf);
		Run("tap VillageButton", "wait 2", "tap FreeRoamButton", "wait 2", "tap GoatBackButton", "wait 2");
		Assert.False(Named("GoatPage").activeSelf);
		Assert.True(Named("ThemePage").activeSelf);
		// A tap between the mode buttons picks nothing and loads nothing.
		Assert.DoesNotContain("LoadLevel", Run("tap VillageButton", "wait 2", "tap 485 450", "wait 0.5"));
	}

	[Fact]
	public void NextAndPrevWalkTheGoatsAndStopAtTheLast() {
		Run(GoatPage);
		Assert.False(Named("PrevButton").activeSelf);
		Vector3 goat1 = Camera.main.transform.position;
		// Four Next taps from goat 1 reach goat 5 and hide Next; the camera moves 12 along x, 3
		// per goat.
		Run("tap NextButton", "wait 1", "tap NextButton", "wait 1", "tap NextButton", "wait 1", "tap NextButton", "wait 1");
		Assert.Equal("GoatName5", Named("GoatName").guiTexture.texture.name);
		Assert.False(Named("NextButton").activeSelf);
		Near(goat1 + new Vector3(12, 0, 0), Camera.main.transform.position);
		Run("tap PrevButton", "wait 1");
		Assert.Equal("GoatName4", Named("GoatName").guiTexture.texture.name);
		Assert.True(Named("NextButton").activeSelf);
		// Tapping the hidden Next at goat 5 must change nothing.
		Run("tap NextButton", "wait 1", "tap NextButton", "wait 1");
		Assert.Equal("GoatName5", Named("GoatName").guiTexture.texture.name);
		Near(goat1 + new Vector3(12, 0, 0), Camera.main.transform.position);
	}

	[Fact]
	public void PointsUnlockGoatsAndALockedGoatShowsItsPriceAndLoadsNothing() {
		// 25000 points enable 3 goats. The third shows no price; the fourth shows $30000 and a
		// centre tap on it loads nothing.
		Run("pref TotalPointsScored 25000");
		Run(GoatPage);
		Assert.Equal(3, PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat));
		Run("tap NextButton", "wait 1", "tap NextButton", "wait 1");
		Assert.False(Named("GoatPrice").activeSelf);
		Run("tap NextButton", "wait 1");
		Assert.True(Named("GoatPrice").activeSelf);
		Assert.Equal("$30000", Named("GoatPriceText").guiText.text);
		Assert.DoesNotContain("LoadLevel", Run("tap 500 300", "wait 0.1"));
	}

	[Fact]
	public void CityIsLockedUnderAThousandPoints() {
		// With no points stored, the city tap prints a refusal, shows the lock and leaves the mode
		// page closed.
		Assert.Contains("City Theme Not enabled", Run(Then(ThemePage, "tap CityButton", "wait 2")));
		Assert.True(Named("CityLockedIndicator").activeInHierarchy);
		Assert.False(Named("ModePage").activeSelf);
	}

	[Fact]
	public void CityOpensFromAThousandPointsAndLoads() {
		// Exactly 1000 points is enough to open City.
		Run("pref TotalPointsScored 1000");
		string output = Run(Then(ThemePage, "tap CityButton", "wait 2", "tap TimeTrialButton", "wait 2", "tap 500 300", "wait 0.1"));
		Assert.Contains("Scene: City_Theme", output);
		Assert.Equal(eGAME_THEME.City, GlobalVariables.mGameTheme);
		Assert.Equal(eGAMEPLAY_MODE.TIME_TRIAL, GlobalVariables.mGamePlayMode);
	}

	[Fact]
	public void StoreBuysEachSkuUnpaidAndClosesToMenu() {
		// Each of the three purchase buttons must print its own not-paid failure before home
		// returns to the menu.
		string output = Run("load Menu", "wait 6", "tap StoreButton", "wait 2", "tap NoAdsButton", "tap BuyAllGoatsButton", "tap BuyAllButton",
			"tap StoreMoreGamesButton", "wait 1", "tap StoreHomeButton", "wait 2.5");
		Assert.Contains("GoogleIAB: purchase of noads failed: not paid", output);
		Assert.Contains("GoogleIAB: purchase of unlock_all_goats failed: not paid", output);
		Assert.Contains("GoogleIAB: purchase of unlock_everything failed: not paid", output);
		Assert.Contains("More Games Click", output);
		Assert.False(Named("StorePage").activeSelf);
		Near(PlayInPlace, Named("PlayButton").transform.position);
	}

	[Fact]
	public void SettingsPromoMoreGamesAndCloseToMenu() {
		string output = Run("load Menu", "wait 6", "tap SettingsButton", "wait 2", "tap PromoButton", "tap SettingsMoreGamesButton", "wait 1", "tap SettingsCloseButton", "wait 2.5");
		Assert.Contains("promo Code", output);
		Assert.Contains("More Games Click", output);
		Assert.False(Named("SettingsPage").activeSelf);
		Near(PlayInPlace, Named("PlayButton").transform.position);
	}

	[Fact]
	public void SoundToggleMutesIsSavedAndIsRestoredOnTheNextStart() {
		string[] settings = { "load Menu", "wait 6", "tap SettingsButton", "wait 2" };
		Run(settings);
		// After muting, the next button click prints as muted.
		Assert.Contains("Sound: play ButtonClick (muted)", Run("tap SoundButton", "tap PromoButton"));
		Assert.Equal("SoundOffIcon", Named("SoundButton").guiTexture.texture.name);
		// Volume is reset by hand so the restart below must restore 0 from the saved setting.
		AudioListener.volume = 1f;
		Run(settings);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOffIcon", Named("SoundButton").guiTexture.texture.name);
		Run("tap SoundButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("SoundOnIcon", Named("SoundButton").guiTexture.texture.name);
	}

	[Fact]
	public void MenuMoreGamesOpensTheMarketAndCharacterButtonPrints() {
		string output = Run("load Menu", "wait 6", "tap MoreGamesButton", "tap CharacterButton", "wait 1");
		Assert.Contains("OpenURL: market://search?q=pub:Example Studio Apps", output);
		Assert.Contains("Character Click", output);
	}

	[Fact]
	public void VideoAdNeedsTheSdkNoAdsUnboughtAndSixtySeconds() {
		// A tap at 6 s shows nothing; after 60 s more an ad shows; an immediate retap shows none.
		Assert.DoesNotContain("Ad SDK: video ad", Run("load Menu", "wait 6", "tap VideoAdButton"));
		Assert.Contains("Ad SDK: video ad", Run("wait 60", "tap VideoAdButton"));
		Assert.DoesNotContain("Ad SDK: video ad", Run("tap VideoAdButton"));
		gameConfigs.NoAdsDone = "true";
		// Even 61 s later no ad shows while the no-ads flag is "true".
		Assert.DoesNotContain("Ad SDK: video ad", Run("wait 61", "tap VideoAdButton"));
		// Reset before the last step so only the missing AdSDK object blocks the final ad; the
		// static also carries into other tests.
		gameConfigs.NoAdsDone = "false";
		UnityEngine.Object.Destroy(Named("AdSDK"));
		Assert.DoesNotContain("Ad SDK: video ad", Run("tap VideoAdButton"));
	}
}
