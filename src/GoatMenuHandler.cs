/*
 * Drives the main-menu screen by turning taps into page changes. Update passes the first touch, or
 * a mouse press, to InputHandler. InputHandler hit-tests each button's screen rectangle, stores a
 * string key for the tapped button in _sbuttonClicked and calls OnButtonClick on that button's
 * ButtonScalingAnimation with this object. ButtonClickAnimationComplete later dispatches on that
 * key: it rotates the camera through MenuPageCameraScript and starts the exit animation of the
 * page being left. Exit callbacks, such as GoatSelectionHandler's, call back into the public
 * moveTo and CallBack methods, which read the same key again to pick the next page. Static
 * GlobalVariables fields carry the chosen theme, mode and goat and a shared input-lock flag
 * between scripts.
 */
using UnityEngine;
using System.Linq;


/// <summary>
/// Pages the menu can show; mCurrentPage holds one, and InputHandler's final fallback checks
/// compare against it.
/// </summary>
public enum eCURRENTPAGE {Menu,GoatSelection,Store,Theme,Mode,Settings}

public class GoatMenuHandler : MonoBehaviour
{
	
	/// <summary>
	/// Assigned in Start, so scripts that reach this handler through Instance, such as
	/// GoatSelectionHandler's exit callback, find it only after this Start has run.
	/// </summary>
	public static GoatMenuHandler Instance;
	
	/// <summary>
	/// Updated by the moveTo methods when a page handler is activated; only the GoatSelection and
	/// Menu values change how InputHandler treats a tap that hits no button.
	/// </summary>
	public eCURRENTPAGE mCurrentPage;
	
	[SerializeField] private GameObject mg_MenuPagePos;
	[SerializeField] private GameObject mg_MenuPage_PlayButton;
	[SerializeField] private GameObject mg_MenuPage_StoreButton;
	[SerializeField] private GameObject mg_MenuPage_SettingsButton;
	[SerializeField] private GameObject mg_MenuPage_MoreGames;
	
	[SerializeField] private GameObject mg_MenuPage_CharacterSelectionButton;
	/// <summary>
	/// Hit area for the video-ad trigger; it is tested against Input.mousePosition rather than the
	/// position InputHandler receives.
	/// </summary>
	public GUITexture playbtnvideo;
	// Go Page contents
	[SerializeField] private GameObject mg_GoatName;
	/// <summary>
	/// Indexed by goat id minus one in SetSelectedGoatId, so it needs at least
	/// g_iTotalGoatCharacters entries.
	/// </summary>
	[SerializeField] private Texture[] mArr_GoatNameTexture;
	[SerializeField] private GameObject mg_NextButton;
	[SerializeField] private GameObject mg_PrevButton;
	[SerializeField] private GameObject mg_CharacterSelection_BackButton;
	
	// Theme Selection
	[SerializeField] private GameObject mg_VillageThemeButton;
	[SerializeField] private GameObject mg_CityThemeButton;
	[SerializeField] private GameObject mg_ThemeBackButton;
	
	// Mode Selection
	[SerializeField] private GameObject mg_FreeRoamButton;
	[SerializeField] private GameObject mg_TimeTrailButton;
	[SerializeField] private GameObject mg_ModeSelectionCloseButton;
	
	// Store Page
	[SerializeField] private GameObject mg_StoreCloseButton;
	[SerializeField] private GameObject mg_StoreMoregames;
	
	//Settings Page
	[SerializeField] private GameObject mg_SettingsCloseButton;
	[SerializeField] private GameObject mg_SettingsMoreGames;
	[SerializeField] private GameObject mg_SettingsPromo;
	
	[Space(50)]
	///////////////////// Menu Handlers /////////////////////////
	[SerializeField] private GameObject mg_MenuButtonsHandler;
	[SerializeField] private GameObject mg_GoatSelectionHandler;
	[SerializeField] private GameObject mg_ThemeSelectionHandler;
	[SerializeField] private GameObject mg_ModeSeletionHandler;
	[SerializeField] private GameObject mg_StorePageHandler;
	[SerializeField] private GameObject mg_SetitngsPageHandler;
	////////////////////////////////////////////////////////////	

	[SerializeField] private int mi_TotalCoins;
	
	
	/// <summary>
	/// True for the first five seconds after Start, until the Invoke there clears it, or until a
	/// menu-area tap cuts the opening camera tween short; stopItweenForMenu acts only while it is
	/// true.
	/// </summary>
	private bool IsStartAniamtion = true;

	/// <summary>
	/// Key of the last tapped button. It is written in InputHandler and read in
	/// ButtonClickAnimationComplete, MenuPageCloseCallBack, ModeSelectionCloseCallBack and
	/// moveToMenuPage, so each literal, odd spellings such as StorePageClsoe included, must match
	/// exactly in all of them.
	/// </summary>
	private string _sbuttonClicked = string.Empty;
	
    /// <summary>
    /// One-based goat id, kept within 1..g_iTotalGoatCharacters by SetSelectedGoatId.
    /// </summary>
    public int mi_SelectedGoatID = 1;

	
	void Awake ()
	{
		// Runs the menu-page actions of gameConfigs.mee only when that object exists; otherwise
		// Awake does nothing.
		if(gameConfigs.mee != null)
		{				
		gameConfigs.mee.runActions( gameConfigs.MENU_page );}
	}
	// Use this for initialization
	void Start () 
	{
		Instance = this;
		// Closes the opening-animation window after five seconds.
		Invoke("disableStartAniamtion",5.0f);
	}
	
	private void disableStartAniamtion()
	{
		IsStartAniamtion = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the first touch counts, and only in the frame it begins. The mouse is read only
		// when there are no touches, so a frame with touches never also reads a click.
		if(Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began)
			{
				InputHandler(touch.position);
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				InputHandler(Input.mousePosition);
			}
		}
	}
	
	private void InputHandler(Vector3 pos)
	{
		// Taps are dropped while the shared lock is true. The goat-change and goat-page entry and
		// exit animations set it, so a new tap cannot replace _sbuttonClicked mid-transition.
		if(GlobalVariables.g_bIsAnimationAvaliable == true)
			return;
				
		
		
		// The four menu-page checks are separate ifs, so more than one can fire on the same tap.
		// Each hit follows one pattern: click sound, store the key, add ButtonScalingAnimation on
		// first use, then call OnButtonClick with this object.
		if(mg_MenuPage_PlayButton.guiTexture.GetScreenRect(Camera.main).Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MenuPagePlayButton";
			if(mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_MenuPage_PlayButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);	
		}
		// An ad is shown only on a mouse press inside playbtnvideo while gameConfigs.mee exists,
		// NoAdsDone is not the string "true" and TestTimer.time1 has reached 60; the timer is then
		// reset.
		if(Input.GetMouseButtonDown(0))
		{
			if(playbtnvideo.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("play btn video add");
				if (gameConfigs.mee)
				{
					if(gameConfigs.NoAdsDone != "true")
					{
						if(TestTimer.time1 >= 60)
						{
							GameConfigs2015.ShowVideoAd();
							TestTimer.instance.ResetTimer();
						}
					}
				}
			}
		} 
		if (mg_MenuPage_SettingsButton.guiTexture.GetScreenRect().Contains(pos)) 
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "SettingsButton";
			if(mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_MenuPage_SettingsButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);	
		}
		if (mg_MenuPage_StoreButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "StoreButton";
			if(mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_MenuPage_StoreButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);	
		}
		if (mg_MenuPage_CharacterSelectionButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "CharacterSelectionButton";
			if(mg_MenuPage_CharacterSelectionButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_MenuPage_CharacterSelectionButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_CharacterSelectionButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);	
		}
		// From here on the checks form one else-if chain. Only the first matching button acts, and
		// the page-area fallbacks at the end run only when none of these matched.
		if(mg_MenuPage_MoreGames.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			MoreGames();
			print("moregames");
		}
		
		/// Goat Selection Page Input handling
		else if (mg_PrevButton.guiTexture.GetScreenRect().Contains(pos)) 
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MoveToPrevGoat";
			if(mg_PrevButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_PrevButton.AddComponent<ButtonScalingAnimation>();
			
			mg_PrevButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		} 
		else if (mg_NextButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MoveToNextGoat";
			if(mg_NextButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_NextButton.AddComponent<ButtonScalingAnimation>();
			
			mg_NextButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);

		} 
		else if (mg_CharacterSelection_BackButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "GoatSelectionBackBtn";
			if(mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_CharacterSelection_BackButton.AddComponent<ButtonScalingAnimation>();
			
			mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		
		//Theme Page Input handling
		else if (mg_VillageThemeButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "VillageThemeButton";
			if(mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_VillageThemeButton.AddComponent<ButtonScalingAnimation>();
			
			mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_CityThemeButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "CityThemeButton";
			if(mg_CityThemeButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_CityThemeButton.AddComponent<ButtonScalingAnimation>();
			
			mg_CityThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_ThemeBackButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "ThemeSelectionBackButton";
			if(mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_ThemeBackButton.AddComponent<ButtonScalingAnimation>();
			
			mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		
		//Mode Selection Page
		else if (mg_FreeRoamButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "Free_RoamButton";
			if(mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_FreeRoamButton.AddComponent<ButtonScalingAnimation>();
			
			mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_TimeTrailButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "Time_TrialButton";
			if(mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_TimeTrailButton.AddComponent<ButtonScalingAnimation>();
			
			mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_ModeSelectionCloseButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();

			_sbuttonClicked = "ModeCloseButton";
			if(mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_ModeSelectionCloseButton.AddComponent<ButtonScalingAnimation>();
			
			mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		
		//Store Page Input handling
		else if (mg_StoreCloseButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();

			_sbuttonClicked = "StorePageClsoe";
			if(mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_StoreCloseButton.AddComponent<ButtonScalingAnimation>();
			
			mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_StoreMoregames.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			MoreGames();
		}
		
		//Settings Page Input handling
		else if (mg_SettingsCloseButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();

			_sbuttonClicked = "SettingsPageClose";	
			if(mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>() == null)
				mg_SettingsCloseButton.AddComponent<ButtonScalingAnimation>();
			
			mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
		}
		else if (mg_SettingsMoreGames.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			MoreGames();
		}
		else if (mg_SettingsPromo.guiTexture.GetScreenRect().Contains(pos))
		{
			print("promo Code");
			SoundHandler.Instance.PlayButtonClick();
		}
		else if (mCurrentPage == eCURRENTPAGE.GoatSelection)
		{
				SoundHandler.Instance.PlayButtonClick();
			if (pos.x > Screen.width / 5 && pos.x < Screen.width / 1.5f && pos.y > Screen.height / 6 && pos.y < Screen.height / 1.25f)
			{
				ChangeScene();
             }         
         }
         else if (mCurrentPage == eCURRENTPAGE.Menu)
         {
				// On the menu page a tap inside the middle area, x 160 to 1024 and y 90 to 576 on
				// 1280x720, skips the opening animation.
				SoundHandler.Instance.PlayButtonClick();
             if (pos.x > Screen.width / 8 && pos.x < Screen.width / 1.25f && pos.y > Screen.height / 8 && pos.y < Screen.height / 1.25f)
			{
               stopItweenForMenu();
             }
         }
	}
	
	
	
	/// <summary>
	/// Works only once, within the opening window. If the camera still has an iTween, that
	/// component is destroyed at once and the camera is placed at the position and rotation of
	/// mg_MenuPagePos. MenuButtonsHandler is asked to reset its tweens either way.
	/// </summary>
	private void stopItweenForMenu()
	{
		if(IsStartAniamtion == true)
		{
			IsStartAniamtion = false;
			if(Camera.main.gameObject.GetComponent<iTween>())	
			{
				DestroyImmediate(Camera.main.gameObject.GetComponent<iTween>());
				Camera.main.gameObject.transform.position = mg_MenuPagePos.transform.position;
				Camera.main.gameObject.transform.rotation = mg_MenuPagePos.transform.rotation;
			}
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().removeItweenAndResetWithNew();
		}
	}
	
	
	
	
	/// <summary>
	/// Acts on the key stored by InputHandler. Navigation cases pass MenuPageCameraScript a Y
	/// rotation of 30 or -30 together with the page that follows, and start the exit animation of
	/// the page being left. The page switch itself happens later in the exit callbacks, and unknown
	/// keys do nothing.
	/// </summary>
	public void ButtonClickAnimationComplete()
	{
		switch(_sbuttonClicked)
		{
		case "MenuPagePlayButton":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0),eCURRENTPAGE.Theme);
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
		case "SettingsButton":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0),eCURRENTPAGE.Settings);
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
		case "StoreButton":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0),eCURRENTPAGE.Store);
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
		case "CharacterSelectionButton":
			print("Character Click");
			break;
		case "MoveToPrevGoat":
			// SetSelectedGoatId clamps the id, so Prev on goat 1 stays on 1 and moves no camera.
			SetSelectedGoatId(mi_SelectedGoatID-1);
			break;
		case "MoveToNextGoat":
                SetSelectedGoatId(mi_SelectedGoatID + 1);
                
			break;	
		case "GoatSelectionBackBtn":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0),eCURRENTPAGE.Theme);
			mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().ExitAnimation();
			break;
		case "CityThemeButton":
			// City is picked only when the stored theme count has reached g_iTotalThemes. For
			// example, a stored 1 against a total of 2 only logs.
			if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme)  < GlobalVariables.g_iTotalThemes)
				Debug.Log("City Theme Not enabled");
			else	
			OnThemeSelection(eGAME_THEME.City);
			break;
		case "VillageThemeButton":
			OnThemeSelection(eGAME_THEME.Village);
			break;
		case "ThemeSelectionBackButton":
                MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0, -30, 0), eCURRENTPAGE.Menu);
                mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();
			break;
		case "Free_RoamButton":
			OnModeSelection(eGAMEPLAY_MODE.FREE_ROAM);
			break;
		case "Time_TrialButton":
			OnModeSelection(eGAMEPLAY_MODE.TIME_TRIAL);
			break;
		case "ModeCloseButton":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0),eCURRENTPAGE.Theme);
			mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();
			break;
		case "StorePageClsoe":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0),eCURRENTPAGE.Menu);
			mg_StorePageHandler.GetComponent<StorePageHandler>().ExitAnimation();
			break;
		case "SettingsPageClose":
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0),eCURRENTPAGE.Menu);
			mg_SetitngsPageHandler.GetComponent<SettingsPageHandler>().ExitAniamtion();
			break;
		}
	}
	
	/// <summary>
	/// Stores the theme that ChangeScene later maps to a scene name, then turns toward the mode
	/// page and exits the theme page.
	/// </summary>
	private void OnThemeSelection(eGAME_THEME _theme)
	{
		GlobalVariables.mGameTheme = _theme;
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30,0),eCURRENTPAGE.Mode);
		mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();
	}
	/// <summary>
	/// Stores the mode, rotates by -30 toward goat selection and exits the mode page.
	/// </summary>
	private void OnModeSelection(eGAMEPLAY_MODE _mode)
	{
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0),eCURRENTPAGE.GoatSelection);
		GlobalVariables.mGamePlayMode = _mode;
		mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();
	}

	/// <summary>
	/// Any theme other than Village maps to City_Theme. The scene name is written before the goat
	/// check, so a refused start still leaves it set. The goat must be unlocked: id 3 with 2
	/// enabled goats returns without loading.
	/// </summary>
	private void ChangeScene()
	{
		if(GlobalVariables.mGameTheme == eGAME_THEME.Village)
			{
				GlobalVariables.g_sSceneToBeLoaded = "Village_Theme";
			}
			else
			{
				GlobalVariables.g_sSceneToBeLoaded = "City_Theme";
			}
		
		if(mi_SelectedGoatID > PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat))
			return;
		
		GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
		Application.LoadLevel("LoadingScene");
	}
	/// <summary>
	/// Setting mi_SelectedGoatID to 1 first makes SetSelectedGoatId see no change, so the camera is
	/// not moved while the buttons and name refresh. Activating the handler object then runs
	/// GoatSelectionHandler.OnEnable.
	/// </summary>
	public void moveToGoatSelectionPage() 
	{
		mi_SelectedGoatID = 1;
		SetSelectedGoatId(1);
		mCurrentPage = eCURRENTPAGE.GoatSelection;
		mg_GoatSelectionHandler.SetActive(true);
	}

	/// <summary>
	/// Routes from the closed menu page to the theme, store or settings page by the stored key; any
	/// other key only prints.
	/// </summary>
	public void MenuPageCloseCallBack() 
	{
		print(_sbuttonClicked);
		if(_sbuttonClicked == "MenuPagePlayButton")
		{
			moveToThemeSelectionPage();
		}
		else if(_sbuttonClicked == "StoreButton")
		{
			MoveToStorePage();
		}
		else if(_sbuttonClicked == "SettingsButton")
		{
			MoveToSettingsPage();
		}
		else
		{
			print("wrong Selection");
		}
	}
	/// <summary>
	/// The close key returns to the theme page; any other key, such as Free_RoamButton or
	/// Time_TrialButton, continues to goat selection.
	/// </summary>
	public void ModeSelectionCloseCallBack() 
	{
		if(_sbuttonClicked == "ModeCloseButton")
		{
			moveToThemeSelectionPage();
		}
		else
		{
			moveToGoatSelectionPage();
		}
	}
	
	public void moveToThemeSelectionPage() 
	{
		mg_ThemeSelectionHandler.SetActive(true);
		mCurrentPage = eCURRENTPAGE.Theme;
	}
	private void moveToModeSelectionPage() 
	{
		mCurrentPage = eCURRENTPAGE.Mode;
		mg_ModeSeletionHandler.SetActive(true);
	}
	
	/// <summary>
	/// The theme back key and the store and settings close keys show the menu buttons; every other
	/// key opens the mode page instead.
	/// </summary>
	public void moveToMenuPage() 
	{
		if(_sbuttonClicked == "ThemeSelectionBackButton" || _sbuttonClicked == "StorePageClsoe" || _sbuttonClicked == "SettingsPageClose")
		{
			mCurrentPage = eCURRENTPAGE.Menu;
			mg_MenuButtonsHandler.SetActive(true);
		}
		else
		{
			moveToModeSelectionPage();
		}
	}
	public void MoveToSettingsPage() 
	{
    	mCurrentPage = eCURRENTPAGE.Settings;
		mg_SetitngsPageHandler.SetActive(true);
	}
	
	
	
	public void MoveToStorePage() 
	{
    	mCurrentPage = eCURRENTPAGE.Store;
		mg_StorePageHandler.SetActive(true);
	}
	
	
	
	
	
	/// <summary>
	/// Opens a store search through Application.OpenURL.
	/// </summary>
	private void MoreGames()
	{
		Debug.Log("More Games Click");
		Application.OpenURL("market://search?q=pub:Example Studio Apps");
	}
    
	/// <summary>
	/// Clamps the request to 1..g_iTotalGoatCharacters, so 6 becomes 5 when there are five goats.
	/// It sets the shared input lock even when the id is unchanged, moves the camera only on a real
	/// change and refreshes the buy button. It hides Prev on the first goat and Next on the last,
	/// and Next stays hidden when there is only one goat.
	/// </summary>
	private void SetSelectedGoatId(int selectedGoat)
	{
		selectedGoat = Mathf.Clamp(selectedGoat,1,GlobalVariables.g_iTotalGoatCharacters);

		GlobalVariables.g_bIsAnimationAvaliable = true;
		if(mi_SelectedGoatID != selectedGoat)
			MenuPageCameraScript.mInstance.moveCameraOnGoatChange(mi_SelectedGoatID,selectedGoat);	

		mi_SelectedGoatID = selectedGoat;

	    mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().EnableStoreBuyButton(mi_SelectedGoatID);

        if (mi_SelectedGoatID == 1)
        {
            mg_PrevButton.SetActive(false);
            mg_NextButton.SetActive(GlobalVariables.g_iTotalGoatCharacters > 1);
        }
        else if (mi_SelectedGoatID == GlobalVariables.g_iTotalGoatCharacters)
        {
            mg_NextButton.SetActive(false);
            mg_PrevButton.SetActive(true);
        }
        else
        {
            mg_NextButton.SetActive(true);
            mg_PrevButton.SetActive(true);
        }

	    // Uses the clamped value, so the index stays within 0..total-1.
	    mg_GoatName.guiTexture.texture = mArr_GoatNameTexture[selectedGoat -1];
        
	}
}
