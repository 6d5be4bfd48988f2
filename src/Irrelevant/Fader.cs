/*
 * Moves a float linearly toward a target at a rate fixed when the fade starts, and stops exactly
 * on the target. Callers advance it with Update each frame and read it with GetValue, or with
 * GetValueSin for an eased version of the same progress.
 */
using UnityEngine;

namespace Irrelevant {
	public class Fader {
		
		float _value;
		float _deltaSpeed;
		float _target;
		float _fromLastValue;
	
		public Fader() {
			_fromLastValue = 0.0f;	
		}
	 
		public void Update(float deltaTime) {
			if (_target!=_value) {
				_value += _deltaSpeed * deltaTime;
				// Overshoot is clamped and the rate is zeroed, which is what makes IsFading turn
				// false.
				if (_deltaSpeed > 0.0f && _value >= _target) {
					_deltaSpeed = 0.0f;
					_value = _target;
				}
				else if (_deltaSpeed < 0.0f && _value <= _target) {
					_deltaSpeed = 0.0f;
					_value = _target;
				}
			}
		}
		
		public void FadeTo(float target, float time) {
			_fromLastValue = _value;
			_target = target;
			// The rate spreads the remaining distance over time. For example, going from 0 to 0.3
			// in 0.5 s gives 0.6 per second.
			_deltaSpeed = (_target - _value) / time;
		}
		
		public void SetTo(float target) {
			_fromLastValue = target;
			_value = target;
			_target = target;
			_deltaSpeed = 0.0f;
		}
		
		public float GetValue() {
			return _value;
		}
		
		public float GetValueSin() {
			if (!IsFading())
				return _value;
			// Progress from the fade's start value is taken as 0..1 and eased with a half cosine.
			// 0 maps to 0, 0.5 to 0.5 and 1 to 1, so the value moves slowly at both ends.
			float value = (_value - _fromLastValue) / (_target - _fromLastValue);
			value = (Mathf.Cos(value*Mathf.PI+Mathf.PI)+1.0f) / 2.0f;
			value = _fromLastValue + value * (_target - _fromLastValue);
			return value;
		}
		
		public float GetTargetValue() {
			return _target;
		}
		
		public bool IsFading() {
			return Mathf.Abs(_deltaSpeed) > 0.0f;
		}
	}

}
