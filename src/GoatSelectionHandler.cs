/*
 * Runs the goat-selection page. Each time the page is enabled it hides the buy button, unlocks
 * goats by total points, shows the points and plays the entry tweens. GoatMenuHandler calls
 * EnableStoreBuyButton whenever the selected goat changes, and calls ExitAnimation when leaving.
 * The exit's last tween calls ExitAniamtionComplete, which hands control back to GoatMenuHandler
 * and deactivates this object. Entry and exit both set GlobalVariables.g_bIsAnimationAvaliable to
 * block menu input.
 */
using UnityEngine;

public class GoatSelectionHandler : MonoBehaviour 
{
	[SerializeField] private GameObject mg_NextButton;
	[SerializeField] private GameObject mg_PrevButton;
	[SerializeField] private GameObject mg_BackButton;
	[SerializeField] private GameObject mg_GoatName;
	[SerializeField] private GameObject mg_GoatTitle;
	
	[SerializeField] private GameObject mg_StoreBuyButton;
	[SerializeField] private GUIText mg_Text;

    [SerializeField] private GUIText mg_AvaliablePoints;

    /// <summary>
    /// Point thresholds that unlock goats 2 to 5; EnableStoreBuyButton also shows them as the price
    /// text.
    /// </summary>
    private int Goat2 = 10000;
    private int Goat3 = 20000;
    private int Goat4 = 30000;
    private int Goat5 = 40000;

	private float delay = 0.25f;
	
	// Use this for initialization
	void OnEnable () 
	{
		mg_StoreBuyButton.SetActive(false);
		
		// Makes goat 1 available on first run, so the GetInt below reads at least 1.
		if(!PlayerPrefs.HasKey(GlobalVariables.g_sEnabledGoat))
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat,1);
		}

        int totalPoints = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
        int totalGoats = GlobalVariables.g_iTotalGoatCharacters;
        int EnabledGoats = PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);

        mg_AvaliablePoints.text = totalPoints.ToString();
        
        // Sets the unlocked count by tier only while some goats are locked. For example, 25000
        // points gives 3, and 40000 or more unlocks every goat, whatever their number.
        if (EnabledGoats < totalGoats)
        {
            if (totalPoints >= Goat5)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, totalGoats);
            }
            else if (totalPoints >= Goat4)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 4);
            }
            else if (totalPoints >= Goat3)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 3);
            }
            else if (totalPoints >= Goat2)
            {
                PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 2);
            }
        }

		EntryAnimation();
	}

	public void EnableStoreBuyButton(int selectedGoat)
	{
		bool bShowIAP = false;
		int enabledGoat = PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);

		// The buy button shows only for a goat beyond the unlocked count; goat 3 with 2 unlocked
		// shows $20000. Ids outside 2..5 leave the text empty.
		if(selectedGoat <= enabledGoat)
		{
			bShowIAP = false;
		}
		else
		{
			bShowIAP = true;
		}
		
		string price = string.Empty;
		if(bShowIAP == true)
		{  
			switch(selectedGoat)
			{                                    
			case 2: price = "$" + Goat2; break;        
			case 3: price = "$" + Goat3; break;        
			case 4: price = "$" + Goat4; break;                                                                             
			case 5: price = "$" + Goat5; break;                   
			}              
			mg_Text.text = price;
		}

		// SetActive is skipped when the button already has that state.
		if(bShowIAP == mg_StoreBuyButton.activeInHierarchy)
			return;

		mg_StoreBuyButton.SetActive(bShowIAP);
	}
	
	private void EntryAnimation()
	{

		// The delay restarts at zero on each entry and grows by 0.1 s between tween groups, ending
		// at 0.2 s.
		delay = 0.0f;
		
			//***************** MAke the Goat name move  ********************
		iTween.MoveTo(mg_GoatTitle,iTween.Hash("position",new Vector3(0.33f,0.87f,4.00f)
			                                    ,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));

		iTween.FadeTo(mg_PrevButton,iTween.Hash("a",1.00f,"time",0.35f,"delay",delay
				                          ,"easetype",iTween.EaseType.linear));

		delay+= 0.1f;
		
		//***************** MAke the Goat name move  ********************
			iTween.MoveTo(mg_GoatName,iTween.Hash("position",new Vector3(0.3f,0.1f,0.0f),
			"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
			
			iTween.FadeTo(mg_NextButton,iTween.Hash("a",1.00f,"time",0.35f,"delay",delay
				                          ,"easetype",iTween.EaseType.linear));
		
		delay+= 0.1f;
		
		iTween.MoveTo(mg_BackButton,iTween.Hash("position",new Vector3(0.02f,0.85f,0.00f),
			"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		GlobalVariables.g_bIsAnimationAvaliable = true;
		
		// Input is released at the current delay, 0.2 s, when the last tween starts.
		Invoke("disableTouch",delay);
	}
	
	
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	
	
	public void ExitAnimation ()
	{
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay = 0.0f;
		
		iTween.FadeTo(mg_PrevButton,iTween.Hash("a",0.00f,"time",0.25f,"delay",delay
			                               ,"easetype",iTween.EaseType.linear));
		
		delay+= 0.1f;

		iTween.MoveTo(mg_GoatName,iTween.Hash("position",new Vector3(0.3f,-0.4f,0.0f),
		                                       "time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));
		
		iTween.FadeTo(mg_NextButton,iTween.Hash("a",0.00f,"time",0.25f,"delay",delay
			                              ,"easetype",iTween.EaseType.linear));
		delay+= 0.1f;

		iTween.MoveTo(mg_GoatTitle,iTween.Hash("position",new Vector3(0.33f,1.2f,4.00f),
			"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		// The oncomplete name must match ExitAniamtionComplete exactly, because iTween calls that
		// method by name on oncompletetarget.
		iTween.MoveTo(mg_BackButton,iTween.Hash("position",new Vector3(0.02f,1.1f,0.00f),
			"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack
			,"oncomplete","ExitAniamtionComplete","oncompletetarget",gameObject));
	}
	
	
	/// <summary>
	/// Switches to the theme page, then deactivates itself, so the next SetActive(true) reruns
	/// OnEnable and its unlock check.
	/// </summary>
	public void ExitAniamtionComplete()
	{
		GoatMenuHandler.Instance.moveToThemeSelectionPage();
		this.gameObject.SetActive(false);
	}
}
