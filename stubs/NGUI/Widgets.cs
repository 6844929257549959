// Replacement for the NGUI widgets the game's scripts use: sprites and labels hold their values, sound is a printed line.
using System.Collections.Generic;
using UnityEngine;

public class UI2DSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Sprite sprite2D;
	public int width, height;

	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public void Play() { AudioSource.Say(this, "Play", audioClip); }
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { EventDelegate.Execute(onClick); }
}
