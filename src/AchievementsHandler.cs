/*
 * Shows achievement progress stored in PlayerPrefs and lets the player drag-scroll the list. Awake
 * clears the stored progress of unfinished achievements. OnEnable seeds target values once and
 * fills each entry's title, description and progress labels. LateUpdate marks an achievement
 * complete once its current value reaches the target. Update turns vertical mouse drags into
 * movement of dragObj, with inertia and soft limits.
 */
using UnityEngine;

public class AchievementsHandler : MonoBehaviour {

    public static AchievementsHandler Instance;

    [SerializeField]
    int m_iTotalAchievements = 5;

    public string[] AchievementsTitle;

    [SerializeField]
    string[] AchievementsDescription;

    [SerializeField]
    GameObject[] achievementObjects;

    [SerializeField]
    GameObject dragObj;

    string theme = string.Empty;

    void OnEnable() {
        // Targets for IDs 1 to 10 are seeded only on the first run, guarded by their own flag key.
        // Only the first m_iTotalAchievements of them are ever read back.
        if (PlayerPrefs.GetInt("SetGameDataFirstTime - Achievemnts") == 0) {
            PlayerPrefs.SetInt("SetGameDataFirstTime - Achievemnts", 1);
            setAchievemntTargetFirstTime(1, 200);
            setAchievemntTargetFirstTime(2, 500);
            setAchievemntTargetFirstTime(3, 1);
            setAchievemntTargetFirstTime(4, 15);
            setAchievemntTargetFirstTime(5, 30);
            setAchievemntTargetFirstTime(6, 20);
            setAchievemntTargetFirstTime(7, 15);
            setAchievemntTargetFirstTime(8, 5);
            setAchievemntTargetFirstTime(9, 5);
            setAchievemntTargetFirstTime(10, 10);
        }

        Instance = this;
        theme = "Village_";
        if (GlobalVariables.mGameTheme == eGAME_THEME.City) {
            theme = "City_";
        }
        setValuesOnAchievement();
    }

    private void ResetAchievement() {
        for (int i = 1; i <= m_iTotalAchievements; i++) {
            string KeyString = GlobalVariables.g_sAchievementBool + i;
            PlayerPrefs.SetInt(KeyString, 0);
        }
    }

    /// <summary>
    /// Awake runs before OnEnable, so each time this object loads, the progress of any unfinished
    /// achievement is zeroed before the list is drawn. Completed achievements keep their value.
    /// </summary>
    void Awake() {
        for (int i = 1; i <= m_iTotalAchievements; i++) {
            string KeyString = GlobalVariables.g_sAchievementBool + i;

            if (PlayerPrefs.GetInt(KeyString) == 0) {
                string CurKey = GlobalVariables.g_sAchievementCurVal + i;
                PlayerPrefs.SetInt(CurKey, 0);
            }
        }
    }

    void setAchievemntTargetFirstTime(int achievementCount, int targetVal) {
        string KeyString = GlobalVariables.g_sAchievementTarget + achievementCount;
        PlayerPrefs.SetInt(KeyString, targetVal);
    }

    void setValuesOnAchievement() {
        for (int i = 1; i <= m_iTotalAchievements; i++) {

            GameObject ThisAchievement = achievementObjects[i - 1];
            string KeyString = GlobalVariables.g_sAchievementBool + i;

            // Each entry expects child 1 to hold the title, child 2 the description and child 3
            // the progress label, each with a GUIText component.
            ThisAchievement.transform.GetChild(1).guiText.text = AchievementsTitle[i - 1];
            ThisAchievement.transform.GetChild(2).guiText.text = AchievementsDescription[i - 1];

            if (PlayerPrefs.GetInt(KeyString) == 0) {
                string CurKey = GlobalVariables.g_sAchievementCurVal + i;

                int Target = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementTarget + i);
                int Cur = PlayerPrefs.GetInt(CurKey);

                // An achievement completes when the current value reaches the target, for example
                // 200 of 200. The label still shows 200/200 on this pass and is hidden on the next
                // enable.
                if (Target <= Cur) {
                    PlayerPrefs.SetInt(KeyString, 1);
                }

                ThisAchievement.transform.GetChild(3).guiText.text = Cur.ToString() + "/" + Target.ToString();
            } else {
                ThisAchievement.transform.GetChild(3).gameObject.SetActive(false);
            }
        }
    }

    void checkForAchievementsComplete() {
        for (int i = 1; i <= m_iTotalAchievements; i++) {
            string KeyString = GlobalVariables.g_sAchievementBool + i;

            if (PlayerPrefs.GetInt(KeyString) == 0) {
                string CurKey = GlobalVariables.g_sAchievementCurVal + i;

                int Target = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementTarget + i);
                int Cur = PlayerPrefs.GetInt(CurKey);

                if (Target <= Cur) {
                    PlayerPrefs.SetInt(KeyString, 1);
                    Debug.Log("Achievements Completed -- ");
                }
            }
        }
    }

    /// <summary>
    /// Re-checks every achievement each frame, so a counter that reaches its target is flagged
    /// within one frame.
    /// </summary>
    void LateUpdate() {
        checkForAchievementsComplete();
    }

    public float UpperLimit;

    public float LowerLimit;

    float Pos1;

    float Pos2;

    bool ishold;

    public float diff;

    float ydiff;

    float initx;

    float offset;

    float Maxlimit;

    float Minlimit;

    public bool onpress;

    public bool isMoving;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
          initx=Input.mousePosition.y;
          onpress=true;
        }
        if (Input.GetMouseButtonUp(0))
        {
          onpress=false;
        }
        if (onpress)
        {
          // ydiff is the mouse's vertical movement in pixels since the last frame. A 100-pixel
          // drag gives an offset of 0.53, which moves dragObj 1.06 units below.
          ydiff = Input.mousePosition.y-initx; initx=Input.mousePosition.y; offset=(ydiff*5.3f)/1000;

          // Moves under 0.1 pixels count as holding still.
          if (ydiff < 0.1f && ydiff > -0.1f) {
            isMoving=false;
          }
          else{
            isMoving=true;
          }
        }
        else
        {
          // After release, the last offset decays by 10% per frame, so 0.53 becomes about 0.48,
          // then 0.43, giving a glide that slowly stops.
          offset=offset*0.9f;
        }

        
        dragObj.transform.position = new Vector3(dragObj.transform.position.x, offset*2+dragObj.transform.position.y, dragObj.transform.position.z);
        
        // Past a limit the object is not clamped. Instead it is lerped back by 10 × deltaTime of
        // the gap each frame, about a sixth at 60 fps, so it can overshoot and spring back.
        if (dragObj.transform.position.y >= UpperLimit)
        {
          dragObj.transform.position = Vector3.Lerp(dragObj.transform.position, new Vector3(dragObj.transform.position.x, UpperLimit, dragObj.transform.position.z),10f*Time.deltaTime);
        }
        if (dragObj.transform.position.y <= LowerLimit)  
        {
          dragObj.transform.position = Vector3.Lerp(dragObj.transform.position, new Vector3(dragObj.transform.position.x, LowerLimit, dragObj.transform.position.z),10f*Time.deltaTime);
        }
    }

}
