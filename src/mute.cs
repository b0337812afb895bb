/*
 * Toggles all game audio when its GUITexture is clicked, swapping between the Mute and Unmute
 * icons. The choice is saved in ISSound, the same key SoundHandler reads at startup.
 */
using UnityEngine;

public class mute : MonoBehaviour {

    public Texture2D Mute;
    public Texture2D Unmute;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // HitTest limits the toggle to clicks inside this icon. The current volume, not the stored
        // flag, decides which way it switches.
        if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) {
            if (AudioListener.volume != 0) {
                AudioListener.volume = 0;
                guiTexture.texture = Mute;
                PlayerPrefs.SetInt("ISSound", 1);
            } else {
                AudioListener.volume = 1;
                guiTexture.texture = Unmute;
                PlayerPrefs.SetInt("ISSound", 0);
            }
        }
    }

    void Awake() {
        if (PlayerPrefs.GetInt("ISSound") == 0) {
            AudioListener.volume = 1;
            guiTexture.texture = Unmute;
        } else {
            AudioListener.volume = 0;
            guiTexture.texture = Mute;
        }
    }
}
