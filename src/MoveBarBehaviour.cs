using System;
using UnityEngine;

public class MoveBarBehaviour : MonoBehaviour {
	
	float _timer;
	Vector3 _startPosition;
	
	public float _moveDistance = 10.0f;
	public float _speed = 4.0f;
	
	// Use this for initialization
	void Awake () {
		_startPosition = transform.position;
		// Random phase within one pass, so the bars are out of step with each other.
		_timer = UnityEngine.Random.value*Mathf.Abs(_moveDistance)/_speed;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_timer += Time.deltaTime;
		// Wraps back to the start once the travel passes _moveDistance, so the bar loops one way;
		// a negative distance moves it down.
		float value = _timer*_speed*Mathf.Sign(_moveDistance);
		if (_moveDistance > 0.0f) {
			if (value > _moveDistance)
				_timer = 0.0f;
		} else {
			if (value < _moveDistance)
				_timer = 0.0f;
		}
		Vector3 pos = _startPosition;
		pos.y += value;
		transform.position = pos;
	}
}
