/*
 * Animates the object's vertical scale with the product of two sines at random speeds and a random
 * phase. Each bar pulses between zero and its original height on its own rhythm.
 */
using System;
using UnityEngine;

public class MeasureBar : MonoBehaviour {

	float _startTime;
	float _speed;
	float _speed2;
	float _timer;
	Vector3 _startScale;
	bool	_analyze;
	
	// Use this for initialization
	void Awake () {
		_startTime = UnityEngine.Random.Range(0.0f,5.0f);
		_speed = UnityEngine.Random.Range(3.0f,8.0f);
		_speed2 = UnityEngine.Random.Range(3.0f,8.0f);
		_startScale = transform.localScale;
		_timer = _startTime;
	}
	
	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime;
		float scaleValue = Mathf.Sin(_speed*_timer)*Mathf.Sin(_speed2*_timer+_startTime);
		// Maps the product from the range -1..1 to 0..1, so a product of 0 gives half the original
		// height.
		scaleValue = scaleValue/2.0f+0.5f;
		Vector3 scale = _startScale;
		scale.y = scale.y*scaleValue;
		transform.localScale = scale;
	}
	
	void StartAnalyzing() {
		_analyze = true;
		renderer.enabled = true;
	}
}
