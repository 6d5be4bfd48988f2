/*
 * Fades the red tint on this object's material between transparent and _maxAlpha. FadeIn and
 * FadeOut give a Fader a new target over _fadeTime, and Update copies the Fader's value into the
 * tint alpha.
 */
using UnityEngine;
using Irrelevant;

public class GlowBehaviour : MonoBehaviour {

	public float _fadeTime = 0.5f;
	public float _maxAlpha = 0.30196078F;
	
	Fader _fader = new Fader();

	void Awake () {
		Color color = new Color(1.0f, 0.0f, 0.0f, 0.0f);
		renderer.material.SetColor("_TintColor", color);
	}
	
	// Update is called once per frame
	void Update () {
		// The color is written only while a fade runs. The final frame clamps to the target and
		// writes it, so the settled alpha stays.
		if (_fader.IsFading()) {
			_fader.Update(Time.deltaTime);
			Color color = new Color(1.0f, 0.0f, 0.0f, _fader.GetValue());
			renderer.material.SetColor("_TintColor", color);	
		}
	}
	
	public void FadeIn() {
		_fader.FadeTo(_maxAlpha,_fadeTime);
	}
	
	public void FadeOut() {
		_fader.FadeTo(0.0f,_fadeTime);
	}
}
