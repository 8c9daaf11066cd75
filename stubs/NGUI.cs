// Stand-in for NGUI, a small working replacement of the widgets, the progress bar and the two tweens that the
// scripts use; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1;
	public int width = 100, height = 100;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UITexture : UIWidget {
	public Texture mainTexture;
	/// <summary>
	/// Sizes the widget to its texture.
	/// </summary>
	public void MakePixelPerfect () {
		if (mainTexture != null) {
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}

public class UIProgressBar : MonoBehaviour {
	float current;
	public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
}

/// <summary>
/// Moves its factor between 0 (from) and 1 (to) over duration seconds of unscaled time, so tweens
/// go on while timeScale is 0.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 0.3f;
	float factor;
	int direction = 1;
	bool playing;

	public void PlayForward () { direction = 1; playing = true; }
	public void PlayReverse () { direction = -1; playing = true; }
	public void ResetToBeginning () {
		factor = direction > 0 ? 0 : 1;
		Sample(factor);
	}
	void Update () {
		if (playing) {
			factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
			Sample(factor);
			playing = factor > 0 && factor < 1;
		}
	}
	protected abstract void Sample (float f);
}

public class TweenScale : UITweener {
	public Vector3 from, to = new Vector3(1, 1, 1);
	protected override void Sample (float f) { transform.localScale = from * (1 - f) + to * f; }
}

public class TweenAlpha : UITweener {
	public float from = 1, to;
	protected override void Sample (float f) { GetComponent<UIWidget>().alpha = from + (to - from) * f; }
}
