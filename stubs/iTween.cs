// Stand-in for the iTween tweening plug-in (no registry serves it): a small tweener written from the
// game's calls. Each call adds an iTween script to the tweened object. After "delay" seconds it takes
// its start value and runs "time" seconds on "easetype"; in the LateUpdate of the frame it ends, when
// every tween ending that frame has set its last value, it removes itself and sends "oncomplete" by
// name to "oncompletetarget" (default: the tweened object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeInBack, easeInOutExpo, easeOutExpo, easeInExpo }

	private string mType;
	private Hashtable mArgs;
	private float mElapsed;
	private bool mRunning;
	private bool mDone;
	private Vector3 mFrom;
	private Vector3 mTo;
	private readonly System.Random mShake = new System.Random(1);

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>Tweens the position to "position".</summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, "move", args);
	}

	/// <summary>Tweens localScale to "scale".</summary>
	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, "scale", args);
	}

	/// <summary>Adds "amount" degrees to the Euler angles.</summary>
	public static void RotateBy(GameObject target, Hashtable args) {
		Launch(target, "rotate", args);
	}

	/// <summary>Tweens the alpha of the GUITexture, GUIText or material colour to "a".</summary>
	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, "fade", args);
	}

	/// <summary>Shakes the rotation within "x", "y", "z" degrees, fading out, then restores it.</summary>
	public static void ShakeRotation(GameObject target, Hashtable args) {
		Launch(target, "shake", args);
	}

	private static void Launch(GameObject target, string type, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.mType = type;
		tween.mArgs = args;
	}

	private float Number(string key, float fallback) {
		return mArgs.Contains(key) ? Convert.ToSingle(mArgs[key]) : fallback;
	}

	void Update() {
		mElapsed += Time.deltaTime;
		float delay = Number("delay", 0f);
		if (mDone || mElapsed < delay) {
			return;
		}
		if (!mRunning) {
			mRunning = true;
			Begin();
		}
		float t = Mathf.Clamp01((mElapsed - delay) / Number("time", 1f));
		mDone = t >= 1f;
		Apply(mDone ? 1f : Ease(t));
	}

	void LateUpdate() {
		if (!mDone) {
			return;
		}
		Destroy(this);
		if (mArgs.Contains("oncomplete")) {
			GameObject target = mArgs.Contains("oncompletetarget") ? (GameObject)mArgs["oncompletetarget"] : gameObject;
			target.SendMessage((string)mArgs["oncomplete"]);
		}
	}

	private void Begin() {
		switch (mType) {
		case "move":
			mFrom = transform.position;
			mTo = (Vector3)mArgs["position"];
			break;
		case "scale":
			mFrom = transform.localScale;
			mTo = (Vector3)mArgs["scale"];
			break;
		case "rotate":
			mFrom = transform.eulerAngles;
			mTo = mFrom + (Vector3)mArgs["amount"];
			break;
		case "shake":
			mFrom = transform.eulerAngles;
			mTo = new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f));
			break;
		default:
			mFrom = new Vector3(guiTexture ? guiTexture.color.a : guiText ? guiText.color.a : renderer ? renderer.material.color.a : 1f, 0, 0);
			mTo = new Vector3(Number("a", 0f), 0, 0);
			break;
		}
	}

	private void Apply(float e) {
		Vector3 value = mFrom + (mTo - mFrom) * e;
		switch (mType) {
		case "move":
			transform.position = value;
			break;
		case "scale":
			transform.localScale = value;
			break;
		case "rotate":
			transform.eulerAngles = value;
			break;
		case "shake":
			transform.eulerAngles = mFrom + new Vector3(mTo.x * Jitter(), mTo.y * Jitter(), mTo.z * Jitter()) * (1f - e);
			break;
		default:
			if (guiTexture) {
				guiTexture.color.a = value.x;
			}
			if (guiText) {
				guiText.color.a = value.x;
			}
			if (renderer) {
				renderer.material.color.a = value.x;
			}
			break;
		}
	}

	private float Jitter() {
		return (float)(mShake.NextDouble() * 2 - 1);
	}

	private float Ease(float t) {
		const float s = 1.70158f;
		switch (mArgs.Contains("easetype") ? (EaseType)mArgs["easetype"] : EaseType.easeOutExpo) {
		case EaseType.linear:
			return t;
		case EaseType.easeInBack:
			return t * t * ((s + 1) * t - s);
		case EaseType.easeOutBack:
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		case EaseType.easeInExpo:
			return Pow2(10 * (t - 1));
		case EaseType.easeOutExpo:
			return 1 - Pow2(-10 * t);
		default:
			t *= 2;
			return t < 1 ? Pow2(10 * (t - 1)) / 2 : (2 - Pow2(-10 * (t - 1))) / 2;
		}
	}

	private static float Pow2(float power) {
		return (float)Math.Pow(2, power);
	}
}
