/*
 * Sways the object along x around its starting x with a sine of amplitude _multipler. The sine
 * advances at _timeFactor per second from a random phase, and y and z keep their current values.
 */
using System;
using UnityEngine;

public class SinYBehaviour : MonoBehaviour {
	
	public float _timeFactor = 1.0f;
	public float _multipler = 1.0f;
	public float _timer;
	private Vector3 _startPosition;
	
	public void Awake() {
		_startPosition = gameObject.transform.position;
		_timer =  UnityEngine.Random.Range(0.0f,100.0f);
	}
	
	public void Update () {
		_timer += Time.deltaTime*_timeFactor;
		float newX = _startPosition.x+Mathf.Sin(_timer)*_multipler;
		Vector3 position = gameObject.transform.position;
		gameObject.transform.position = new Vector3(newX, position.y,position.z);
	}
	
}
