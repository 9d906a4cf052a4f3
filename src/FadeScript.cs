/*
 * Fades the attached sprite with LeanTween over time seconds; startFade needs Start to have cached
 * the renderer first.
 */
using UnityEngine;

public class FadeScript : MonoBehaviour {
	public enum FadeType {
		IN,
		OUT
	}

	public FadeType fadeType;
	public float time;

	protected SpriteRenderer sprite;

	// Use this for initialization
	void Start () {
		sprite = this.GetComponent<SpriteRenderer> ();
	}

	public void startFade(){
		Color spriteColour = sprite.color;

		float fromAlpha = fadeType == FadeType.OUT ? 0 : 1;
		float toAlpha = fadeType == FadeType.OUT ? 1 : 0;
		// OUT snaps alpha to 1 and tweens it to 0, while IN snaps it to 0 and tweens it to 1.
		sprite.color = new Color (spriteColour.r, spriteColour.g, spriteColour.b, toAlpha);

		LeanTween.alpha (this.gameObject, fromAlpha, time);
	}
}
