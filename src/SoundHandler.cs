/*
 * Central audio player reached through Instance. Short effects play as one-shots on a shared
 * source so they can overlap. The walk loop and the achievement sound use their own sources, so
 * they can be stopped without cutting other effects. Awake sets the global volume from the ISSound
 * preference, which mute toggles.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

    public static SoundHandler Instance;
    public AudioSource mAudioSource;
    public AudioSource mGoatWalkSource;
    public AudioSource mAchievementSound;

    public AudioClip mButtonClick;
    public AudioClip mOnHitClip;
    public AudioClip mWalkSound;
    public AudioClip mGoatNoise;

    public AudioClip mHitSteel;
    public AudioClip mHitBox;
    public AudioClip mHitWood;
    public AudioClip mHitTrafficLight;

    public AudioClip mAchievementClip;
    public AudioClip charclip;

    // Use this for initialization
    void Awake() {
        Instance = this;
        // An ISSound value of 0, which is also the value when the key was never saved, means sound
        // on. Any other value mutes.
        if (PlayerPrefs.GetInt("ISSound") == 0) {
            AudioListener.volume = 1;
        } else {
            AudioListener.volume = 0;
        }
    }

    public void PlayButtonClick() {
        mAudioSource.PlayOneShot(mButtonClick);
    }

    public void PlayOnHitObjects() {
        mAudioSource.PlayOneShot(mOnHitClip);
    }

    public void PlayGoatWalkSound(bool PlaySound) {
        if (PlaySound) {
            // Assigning the clip each time keeps the loop on the walk sound, and Stop affects only
            // this source.
            mGoatWalkSource.clip = mWalkSound;
            mGoatWalkSource.loop = true;
            mGoatWalkSource.Play();
        } else {
            mGoatWalkSource.Stop();
        }
    }

    public void PlayGoatMakingNoise() {
        mAudioSource.PlayOneShot(mGoatNoise);
    }

    public void PlayHitSteel() {
        mAudioSource.PlayOneShot(mHitSteel);
    }

    public void PlayHitBox() {
        mAudioSource.PlayOneShot(mHitBox);
    }

    public void PlayChar() {
        mAudioSource.PlayOneShot(charclip);
    }

    public void PlayHitWood() {
        mAudioSource.PlayOneShot(mHitWood);
    }

    public void PlayHitTRafficLight() {
        mAudioSource.PlayOneShot(mHitTrafficLight);
    }

    public void PlayAchievementSound(bool isPlay) {
        if (isPlay) {
            mAchievementSound.PlayOneShot(mAchievementClip);
        } else {
            mAchievementSound.Stop();
        }
    }
}
