/*
 * Moves the object along x by _speed (negative by default) at a rate eased by a sine, and jumps
 * back to _minX once it passes below _maxX. Its y follows a sum of three sines at random
 * frequencies. With emission on, a particle is emitted at each intermediate position so the trail
 * looks continuous.
 */
using UnityEngine;
using System;

public class SinGraph : MonoBehaviour {
	
	float _timer;
	float _currentPosition;
	Vector3 _startPosition;
	
	public float _minX = 5.0f;
 	public float _maxX = -5.0f;
	public float _speed = -3.0f;
	public float _amplitude = 0.50f;
	
	float _speed1 = 1.0f;
	float _speed2 = 2.0f;
	float _speed3 = 2.5f;
	float _sinTimer = 1.0f;
	
	// Use this for initialization
	void Awake () {
		_speed1 = UnityEngine.Random.Range(5.0f,10.0f);
		_speed2 = UnityEngine.Random.Range(2.0f,14.0f);
		_speed3 = UnityEngine.Random.Range(8.0f,20.0f);

		_currentPosition = _maxX;
		_startPosition = transform.position;
		
		_timer = UnityEngine.Random.Range(0.0f,100.0f);
	}

	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime*0.85f;
		
		// Gives about 100 substeps per second. A 0.066 s frame gives 6 substeps of 0.011 s each,
		// and a very short frame still gets one.
		float frameTime = Time.deltaTime/1.0f*100.0f;
		// Each substep moves by its share of the frame time, so the total per second is independent
		// of the frame rate.
		float moveMultipler = Time.deltaTime/Math.Max((int)frameTime, 1);
		frameTime = Math.Max(frameTime, 1.0f);
		
		for (int i=0; i<(int)frameTime; i++) {
			_currentPosition += (Mathf.Sin(_sinTimer+Time.deltaTime)*0.5f+0.5f)*_speed*moveMultipler;
			
			if (_currentPosition < _maxX)
				_currentPosition = _minX;
		
			float height = Mathf.Sin(_speed1*_timer)+Mathf.Sin(_speed2*_timer+2.0f)+Mathf.Sin(_speed3*_timer+1.0f);
			
			height *= _amplitude;
			Vector3 pos = _startPosition;
			pos.x += _currentPosition;
			pos.y += height;
			
			transform.position = pos;
			
			// Emitting one particle per substep, at the substep's position, fills the gap that a
			// single emit per frame would leave.
			if (gameObject.GetComponent<ParticleSystem>().enableEmission) {
				gameObject.GetComponent<ParticleSystem>().transform.position = pos;
				gameObject.GetComponent<ParticleSystem>().Emit(1);
			}
		}
	}
}
