/*
 * Plays a timed achievement popup by queuing iTween tweens and Invoke callbacks on one shared
 * timeline. StartAnimationForAchievements picks the texture for a 1-based achievement ID, dims the
 * screen through mg_FadeObj and switches the game into the AchievementAnimation state.
 * createParticleEffect spawns a flare, and DestroyEffects later removes it through the shared
 * InsObj field. destroyObjectAfterEffects ends the sequence by stopping the sound and returning to
 * PlayState.
 */
using UnityEngine;

public class AchievementAnimationScript : MonoBehaviour {

    public static AchievementAnimationScript Instance;

    public GameObject mg_FadeObj;
    public GameObject _FlareParticle;

    //-------------------------------------------------------------

    [SerializeField]
    Texture[] AchievementTexture;

    GameObject InsObj;

    void Awake() {
        Instance = this;
    }

    void Start() {

    }

    public void StartAnimationForAchievements(int achievementID) {
        // IDs are 1-based. With 5 textures, ID 5 shows texture index 4, and ID 6 returns before
        // any state changes.
        if (achievementID > AchievementTexture.Length) {
            return;
        }

        SoundHandler.Instance.PlayAchievementSound(true);
        mg_FadeObj.SetActive(true);
        GameplayManager.Instance.mGameState = eGAME_STATE.AchievementAnimation;
        transform.renderer.material.mainTexture = AchievementTexture[achievementID - 1];

        //initial settings
        gameObject.transform.localScale = Vector3.zero;
        gameObject.transform.position = new Vector3(2.0f, -2.0f, 0.0f);

        // This is the delay offset in seconds for each queued step. It grows to 3 and then 5, so
        // the flare spawns at 2.5 s and the shake runs at 3 s. The exit tweens start at 5 s, the
        // flare is destroyed at 5.5 s and the game state is restored at 6.5 s.
        float spriteElapsedTime = 0.0f;

        iTween.FadeTo(mg_FadeObj, iTween.Hash("a", 0.25f, "time", 1.0f));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 1.5f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, 5), "time", 2.5f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0, 30, 0), "time", 2.5f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeOutExpo));


        //effect
        spriteElapsedTime += 3.0f;
        Invoke("createParticleEffect", spriteElapsedTime - 0.5f);

        //shake
        iTween.ShakeRotation(gameObject, iTween.Hash("x", 2f, "y", 2f, "z", 2, "time", 0.5f, "delay", spriteElapsedTime));

        //last transition
        spriteElapsedTime += 2.0f;

        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 2f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(-4, -2, 5), "time", 1.5f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeInExpo));
        iTween.RotateBy(gameObject, iTween.Hash("amount", new Vector3(0, 3, 0), "time", 1.5f, "delay", spriteElapsedTime, "easetype", iTween.EaseType.easeInExpo));

        iTween.FadeTo(mg_FadeObj, iTween.Hash("a", 0, "time", 1f, "delay", spriteElapsedTime));
        Invoke("DestroyEffects", spriteElapsedTime + 0.5f);
        Invoke("destroyObjectAfterEffects", spriteElapsedTime + 1.5f);
    }

    public void createParticleEffect() {
        InsObj = Instantiate(_FlareParticle) as GameObject;
        InsObj.transform.position = new Vector3(0.0f, 0.0f, 6.0f);
        // The flare is parented to this object's parent rather than to the popup, so the popup's
        // scale, move and shake tweens do not carry it along.
        InsObj.transform.parent = transform.parent;
    }


    void DestroyEffects() {
        Destroy(InsObj);
    }

    public void destroyObjectAfterEffects() {
        SoundHandler.Instance.PlayAchievementSound(false);
        GameplayManager.Instance.mGameState = eGAME_STATE.PlayState;
        mg_FadeObj.SetActive(false);
    }
}
