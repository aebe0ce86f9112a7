// Stand-in for NGUI (outside code that no registry serves): widgets, sprites, labels and the
// tweens that step in Update. No art: a sprite is its name.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Left,
		Center,
	}

	public Pivot pivot;
	public Color color = Color.white;

	public int width { get; private set; }
	public int height { get; private set; }

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UISprite : UIWidget
{
	public string spriteName;

	/// <summary>
	/// Snaps the sprite to whole pixels; with no atlas there is no native size to take.
	/// </summary>
	public void MakePixelPerfect()
	{
		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(MathF.Round(position.x), MathF.Round(position.y), position.z);
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	bool playing;

	public void ResetToBeginning()
	{
		factor = 0;
		OnUpdate(0);
	}

	public void PlayForward() => playing = true;

	void Update()
	{
		if (!playing) return;
		factor = Math.Min(1, factor + Time.deltaTime / duration);
		OnUpdate(factor);
		playing = factor < 1;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void OnUpdate(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void OnUpdate(float factor) => GetComponent<UIWidget>().alpha = from + (to - from) * factor;
}
