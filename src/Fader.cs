using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image to opaque on FadeIn and back to clear on FadeOut, over the given seconds.
/// </summary>
public class Fader : MonoBehaviour {

	public static Fader Instance;
	public Image image;

	private float target, speed;

	void Awake () {
		Instance = this;
	}

	public void FadeIn (float seconds) {
		target = 1;
		speed = 1 / seconds;
	}

	public void FadeOut (float seconds) {
		target = 0;
		speed = 1 / seconds;
	}

	void Update () {
		Color color = image.color;
		color.a = Mathf.MoveTowards (color.a, target, speed * Time.deltaTime);
		image.color = color;
	}
}
