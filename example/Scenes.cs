// The scenes, built in code with the game's classes and the fields a scene file would set. GUI places
// are fractions of the screen from the bottom left, a GUITexture's size its localScale. Pages not shown
// yet start where their exit slides leave them. Textures and clips are blank placeholders named after
// what they show.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each scene name maps to the code that builds it, and both themes share one gameplay scene. An
/// unknown name gives null, so the caller has to check before invoking.
/// </summary>
public static class Scenes {
	public static Action Find(string scene) {
		switch (scene) {
		case "Menu":
			return Menu;
		case "LoadingScene":
			return () => Add<LoadingSceneHandler>(Obj("LoadingScene", null));
		case "Village_Theme":
		case "City_Theme":
			return Gameplay;
		default:
			return null;
		}
	}

	private static void Menu() {
		// The tests find the ad object by this name and destroy it to check that video ads then
		// stop.
		Add<gameConfigs>(Obj("AdSDK", null));
		Sounds();
		Add<TestTimer>(Obj("TestTimer", null));
		Add<IGamesInApps>(Obj("IGamesInApps", null), "allSkus", new[] { "noads", "unlock_all_goats", "unlock_everything" });

		GameObject pose = Obj("MenuPagePos", null);
		// The camera starts at (0, 20, -40), and the menu tests expect it to end on this pose at
		// (0, 2, -10).
		pose.transform.position = new Vector3(0, 2, -10);
		pose.transform.eulerAngles = new Vector3(10, 0, 0);
		GameObject camera = Obj("Main Camera", null);
		camera.transform.position = new Vector3(0, 20, -40);
		camera.transform.eulerAngles = new Vector3(10, 0, 0);
		Add<Camera>(camera);
		Add<MenuPageCameraScript>(camera, "mg_MenuPagePos", pose);

		GameObject menu = Obj("MenuButtons", null);
		string[] names = { "PlayButton", "StoreButton", "SettingsButton", "MoreGamesButton", "CharacterButton", "VideoAdButton" };
		Vector3[] inPlaces = { P(0.4f, 0.05f), P(0.15f, 0.05f), P(0.65f, 0.05f), P(0.88f, 0.8f), P(0.02f, 0.8f), P(0.88f, 0.05f) };
		// Buttons in the bottom half leave downward to y -0.3 and the rest leave upward to y 1.1.
		// For example, Play goes from (0.4, 0.05) to (0.4, -0.3) and More Games from (0.88, 0.8)
		// to (0.88, 1.1).
		Vector3[] outPlaces = inPlaces.Select(p => P(p.x, p.y < 0.5f ? -0.3f : 1.1f)).ToArray();
		// Buttons are created at their out places so the handler can slide them in. The first
		// three are 0.2 wide and the others 0.1.
		GameObject[] buttons = names.Select((n, i) => Button(n, menu, outPlaces[i].x, outPlaces[i].y, i < 3 ? 0.2f : 0.1f, 0.15f)).ToArray();
		Add<MenuButtonsHandler>(menu, "mArr_Buttons", buttons, "mArr_InPositions", inPlaces, "mArr_OutPositions", outPlaces);

		// The pages start inactive, so a handler that animates in OnEnable runs only when its page
		// is shown. By then Add has set its fields.
		GameObject theme = Obj("ThemePage", null, false);
		GameObject themeBG = Button("ThemeBG", theme, 0, 0, 1, 1);
		GameObject village = Button("VillageButton", theme, 0.1f, -0.42f, 0.35f, 0.35f);
		GameObject city = Button("CityButton", theme, 0.52f, -0.42f, 0.35f, 0.35f);
		GameObject themeBack = Button("ThemeBackButton", theme, 0.02f, 1.1f, 0.08f, 0.12f);
		Add<ThemeSelectionHandler>(theme, "mg_VillageThemeBtn", village, "mg_CityThemeBtn", city, "mg_ThemeBackBtn", themeBack,
			"mg_BG", themeBG, "mg_Title", Button("ThemeTitle", theme, 0.32f, 1.25f, 0.36f, 0.1f),
			"mg_AvaliablePoints", Label("ThemePoints", theme, 0.75f, 0.9f), "mg_CityIndicator", Button("CityLockedIndicator", theme, 0.65f, 0.55f, 0.08f, 0.12f));

		GameObject mode = Obj("ModePage", null, false);
		GameObject freeRoam = Button("FreeRoamButton", mode, 0.1f, -0.42f, 0.35f, 0.35f);
		GameObject timeTrial = Button("TimeTrialButton", mode, 0.52f, -0.42f, 0.35f, 0.35f);
		GameObject modeClose = Button("ModeCloseButton", mode, 0.02f, 1.1f, 0.08f, 0.12f);
		Add<ModeSelectionHandler>(mode, "mg_FreeRoamBtn", freeRoam, "mg_TimeTrialBtn", timeTrial, "mg_CloseBtn", modeClose);

		GameObject goats = Obj("GoatPage", null, false);
		GameObject next = Button("NextButton", goats, 0.87f, 0.45f, 0.08f, 0.15f);
		GameObject prev = Button("PrevButton", goats, 0.05f, 0.45f, 0.08f, 0.15f);
		next.guiTexture.color.a = prev.guiTexture.color.a = 0;
		GameObject goatBack = Button("GoatBackButton", goats, 0.02f, 1.1f, 0.08f, 0.12f);
		GameObject goatName = Button("GoatName", goats, 0.3f, -0.4f, 0.4f, 0.12f);
		GameObject price = Button("GoatPrice", goats, 0.7f, 0.2f, 0.2f, 0.1f);
		Add<GoatSelectionHandler>(goats, "mg_NextButton", next, "mg_PrevButton", prev, "mg_BackButton", goatBack, "mg_GoatName", goatName,
			"mg_GoatTitle", Button("GoatTitle", goats, 0.33f, 1.2f, 0.34f, 0.1f), "mg_StoreBuyButton", price,
			"mg_Text", Label("GoatPriceText", price, 0.72f, 0.25f).guiText, "mg_AvaliablePoints", Label("GoatPoints", goats, 0.75f, 0.9f).guiText);

		GameObject store = Obj("StorePage", null, false);
		GameObject[] buy = { Button("NoAdsButton", store, 0.025f, -0.5f, 0.3f, 0.3f), Button("BuyAllGoatsButton", store, 0.35f, -0.5f, 0.3f, 0.3f), Button("BuyAllButton", store, 0.66f, -0.5f, 0.3f, 0.3f) };
		GameObject storeHome = Button("StoreHomeButton", store, 0.25f, -0.3f, 0.15f, 0.12f);
		GameObject storeMore = Button("StoreMoreGamesButton", store, 0.6f, -0.3f, 0.15f, 0.12f);
		Add<StorePageHandler>(store, "mg_Title", Button("StoreTitle", store, 0.33f, 1.1f, 0.34f, 0.1f), "mg_NoAds", buy[0], "mg_BuyAllGoats", buy[1], "mg_BuyAll", buy[2],
			"mg_HomeBtn", storeHome, "mg_MoreGamesBtn", storeMore, "buybtn1", buy[0].guiTexture, "buybtn2", buy[1].guiTexture, "buybtn3", buy[2].guiTexture);

		GameObject settings = Obj("SettingsPage", null, false);
		GameObject sound = Button("SoundButton", settings, 0.1f, -0.4f, 0.2f, 0.2f);
		Add<mute>(sound, "Mute", Tex("SoundOffIcon"), "Unmute", Tex("SoundOnIcon"));
		GameObject settingsMore = Button("SettingsMoreGamesButton", settings, 0.4f, -0.4f, 0.2f, 0.2f);
		GameObject promo = Button("PromoButton", settings, 0.7f, -0.4f, 0.2f, 0.2f);
		GameObject settingsClose = Button("SettingsCloseButton", settings, 0.02f, 1.1f, 0.08f, 0.12f);
		Add<SettingsPageHandler>(settings, "mg_SoundBtn", sound, "mg_MoreGamesBtn", settingsMore, "mg_PromoBtn", promo, "mg_CloseBtn", settingsClose);

		// This is added last because its fields point at the buttons and page objects of every
		// page, and all of them must exist first.
		Add<GoatMenuHandler>(Obj("GoatMenuHandler", null), "mg_MenuPagePos", pose, "mg_MenuPage_PlayButton", buttons[0], "mg_MenuPage_StoreButton", buttons[1],
			"mg_MenuPage_SettingsButton", buttons[2], "mg_MenuPage_MoreGames", buttons[3], "mg_MenuPage_CharacterSelectionButton", buttons[4],
			"playbtnvideo", buttons[5].guiTexture, "mg_GoatName", goatName, "mArr_GoatNameTexture", Enumerable.Range(1, 5).Select(i => (Texture)Tex("GoatName" + i)).ToArray(),
			"mg_NextButton", next, "mg_PrevButton", prev, "mg_CharacterSelection_BackButton", goatBack,
			"mg_VillageThemeButton", village, "mg_CityThemeButton", city, "mg_ThemeBackButton", themeBack,
			"mg_FreeRoamButton", freeRoam, "mg_TimeTrailButton", timeTrial, "mg_ModeSelectionCloseButton", modeClose,
			"mg_StoreCloseButton", storeHome, "mg_StoreMoregames", storeMore,
			"mg_SettingsCloseButton", settingsClose, "mg_SettingsMoreGames", settingsMore, "mg_SettingsPromo", promo,
			"mg_MenuButtonsHandler", menu, "mg_GoatSelectionHandler", goats, "mg_ThemeSelectionHandler", theme,
			"mg_ModeSeletionHandler", mode, "mg_StorePageHandler", store, "mg_SetitngsPageHandler", settings);
	}

	private static void Gameplay() {
		Add<GameplayManager>(Obj("GameplayManager", null));
		// Keep these names exactly as spelled, misspellings included. The gameplay tests look the
		// anchors up by name.
		string[] anchors = { "CamLookAt", "MoveFrowardPos", "MoveBackPos", "carAngle" };
		Vector3[] places = { new Vector3(0, 1, 0), new Vector3(0, 3, -6), new Vector3(0, 5, -12), new Vector3(6, 3, -6) };
		for (int i = 0; i < anchors.Length; i++) {
			Obj(anchors[i], null).transform.position = places[i];
		}
		GameObject camera = Obj("Main Camera", null);
		camera.transform.position = new Vector3(0, 10, -20);
		Add<Camera>(camera);
		Add<CameraHandler>(camera);
		Sounds();

		GameObject fade = Button("AchievementFade", null, 0, 0, 1, 1);
		fade.guiTexture.color.a = 0;
		fade.SetActive(false);
		// The flare sits under an inactive parent, so the template itself never shows. The tests
		// look only for its clones.
		GameObject flare = Obj("FlareParticle", Obj("Prefabs", null, false));
		Add<Renderer>(flare).material.mainTexture = Tex("Flare");
		GameObject popup = Obj("AchievementPopup", null);
		popup.transform.localScale = Vector3.zero;
		Add<Renderer>(popup);
		Add<AchievementAnimationScript>(popup, "mg_FadeObj", fade, "_FlareParticle", flare,
			"AchievementTexture", Enumerable.Range(1, 5).Select(i => (Texture)Tex("AchievementBadge" + i)).ToArray());

		GameObject page = Obj("AchievementsPage", null, false);
		GameObject list = Obj("AchievementsList", page);
		GameObject[] entries = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			entries[i] = Obj("Achievement" + (i + 1), list);
			// Rows are 0.2 apart from 0.75 down: 0.75, 0.55, 0.35, 0.15, -0.05. The fifth row
			// starts below the screen, which is why the list scrolls.
			entries[i].transform.position = P(0.1f, 0.75f - 0.2f * i);
			Button(entries[i].name + "Icon", entries[i], 0.1f, 0.75f - 0.2f * i, 0.06f, 0.1f);
			Label(entries[i].name + "Title", entries[i], 0.2f, 0.8f - 0.2f * i);
			Label(entries[i].name + "Description", entries[i], 0.2f, 0.76f - 0.2f * i);
			Label(entries[i].name + "Progress", entries[i], 0.8f, 0.78f - 0.2f * i);
		}
		AchievementsHandler handler = Add<AchievementsHandler>(page, "AchievementsDescription", Enumerable.Range(1, 5).Select(i => "Goal of achievement " + i).ToArray(),
			"achievementObjects", entries, "dragObj", list);
		handler.AchievementsTitle = Enumerable.Range(1, 5).Select(i => "Achievement " + i).ToArray();
		// A list dragged above y 0.3 eases back to 0.3, and one dragged below 0 eases back to 0.
		handler.UpperLimit = 0.3f;
		handler.LowerLimit = 0f;

		GameObject timeUp = Obj("TimeUpPage", null, false);
		string[] shares = { "FB", "Twitter", "Messanger", "WhatsApp" };
		// The score labels start at x 1.48, off the right edge. The time-up test expects them at x
		// 0.48 after half a second.
		Add<TimeUpHandler>(timeUp, "mg_BG", Button("TimeUpBG", timeUp, 0, 0, 1, 1), "mg_ScoreBase", Button("ScoreBase", timeUp, 0.3f, 0.62f, 0.4f, 0.1f),
			"mg_TotalScoreBase", Button("TotalScoreBase", timeUp, 0.3f, 0.48f, 0.4f, 0.1f), "mg_Score", Label("Score", timeUp, 1.48f, 0.66f), "mg_TotalScore", Label("TotalScore", timeUp, 1.48f, 0.52f),
			"mg_FB", Button("FBButton", timeUp, 0.315f, -0.3f, 0.08f, 0.1f), "mg_Twitter", Button("TwitterButton", timeUp, 0.4f, -0.3f, 0.08f, 0.1f),
			"mg_Messanger", Button("MessangerButton", timeUp, 0.49f, -0.3f, 0.08f, 0.1f), "mg_WhatsApp", Button("WhatsAppButton", timeUp, 0.575f, -0.3f, 0.08f, 0.1f),
			"mg_Retry", Button("RetryButton", timeUp, 0.41f, -0.3f, 0.15f, 0.1f), "mg_Home", Button("HomeButton", timeUp, 0.25f, -0.3f, 0.15f, 0.1f), "mg_MG", Button("MoreGamesButton", timeUp, 0.55f, -0.3f, 0.15f, 0.1f));
	}

	private static void Sounds() {
		GameObject go = Obj("SoundHandler", null);
		// The walk gets its own source so it can loop and be stopped without cutting the other
		// sounds.
		Add<SoundHandler>(go, "mAudioSource", Add<AudioSource>(go), "mGoatWalkSource", Add<AudioSource>(go), "mAchievementSound", Add<AudioSource>(go),
			"mButtonClick", Clip("ButtonClick"), "mOnHitClip", Clip("Hit"), "mWalkSound", Clip("GoatWalk"), "mGoatNoise", Clip("GoatNoise"),
			"mHitSteel", Clip("HitSteel"), "mHitBox", Clip("HitBox"), "mHitWood", Clip("HitWood"), "mHitTrafficLight", Clip("HitTrafficLight"),
			"mAchievementClip", Clip("Achievement"), "charclip", Clip("Character"));
	}

	private static Vector3 P(float x, float y) {
		return new Vector3(x, y, 0);
	}

	private static GameObject Obj(string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		// A null parent makes the object a root.
		go.transform.parent = parent ? parent.transform : null;
		go.SetActive(active);
		return go;
	}

	private static GameObject Button(string name, GameObject parent, float x, float y, float width, float height) {
		GameObject go = Obj(name, parent);
		go.transform.position = P(x, y);
		go.transform.localScale = new Vector3(width, height, 1);
		// Each texture is named after its button, so the tests can read which image a button
		// shows.
		Add<GUITexture>(go).texture = Tex(name);
		return go;
	}

	private static GameObject Label(string name, GameObject parent, float x, float y) {
		GameObject go = Obj(name, parent);
		go.transform.position = P(x, y);
		Add<GUIText>(go);
		return go;
	}

	private static Texture2D Tex(string name) {
		return new Texture2D(1, 1) { name = name };
	}

	private static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Adds a component and sets its fields by name, private ones too, as a scene file does.
	/// </summary>
	private static T Add<T>(GameObject go, params object[] fields) where T : Component, new() {
		T component = go.AddComponent<T>();
		// Fields are read as name/value pairs, and a trailing name with no value is skipped. A
		// name with no matching field on T makes GetField return null and SetValue throw. Private
		// fields declared on a base class of T are not found.
		for (int i = 0; i + 1 < fields.Length; i += 2) {
			// Fields are set only after AddComponent returns, so anything the component does
			// during AddComponent sees them unset.
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
		}
		return component;
	}
}
