/*
 * Stores a path sampled in slots of a tenth of a second, indexed by elapsed time. It tracks the x
 * and y bounding box of the recorded points, which is used to center and scale the path on replay.
 * Initialize must run before recording, and again to start a new path.
 */
using UnityEngine;

public class MovementRecorder {
	
	float []	_x;
	float []	_y;
	float []	_z;
	
	float _minX;
	float _maxX;
	float _minY;
	float _maxY;
	bool _firstValuesSet;
	int _lastIndex;
	
	public MovementRecorder() {

	}
	
	public void Initialize(float recordTime) {
		// Makes room for recordTime plus one second. A recordTime of 4 gives 50 slots (indices 0
		// to 49), while times under 4 s use indices only up to 39.
		_x = new float[(int)(recordTime*10.0f)+10];
		_y = new float[(int)(recordTime*10.0f)+10];
		_z = new float[(int)(recordTime*10.0f)+10];
		_minX = -0.1f;
		_maxX = 0.1f;
		_minY = -0.1f;
		_maxY = 0.1f;
		_firstValuesSet = false;
		_lastIndex = 0;
	}
	
	public void RecordValue(float time, Vector3 pos) {
		// Samples within the same tenth of a second share a slot, and the later one overwrites the
		// earlier.
		_x[(int)(time*10.0f)] = pos.x;
		_y[(int)(time*10.0f)] = pos.y;
		_z[(int)(time*10.0f)] = pos.z;
		_lastIndex = (int)(time*10.0f);
		
		if (_firstValuesSet) {
			_minX = pos.x<_minX ? pos.x : _minX;
			_maxX = pos.x>_maxX ? pos.x : _maxX;
			_minY = pos.y<_minY ? pos.y : _minY;
			_maxY = pos.y>_maxY ? pos.y : _maxY;
		} else {
			// The first sample seeds the box 0.1 to either side, so each extent starts at 0.2 and
			// only grows, never reaching zero.
			_minX = pos.x-0.1f;
			_maxX = pos.x+0.1f;
			_minY = pos.y-0.1f;
			_maxY = pos.y+0.1f;
			_firstValuesSet = true;
		}
	}
	
	public Vector3 GetValue(float time) {
		int index = (int)(time*10.0f);
		// Times past the last sample recorded hold that sample.
		if (index > _lastIndex)
			index = _lastIndex;
		return new Vector3() {
			x = _x[index],
			y = _y[index],
			z = _z[index]
		};
	}
	
	public float GetMinX() {
		return _minX;
	}
	
	public float GetMaxX() {
		// Returns the larger of the minimum's absolute value and the maximum.
		return Mathf.Max(Mathf.Abs(_minX),_maxX);
	}
	
	public float GetMinY() {
		return _minY;
	}
	
	public float GetMaxY() {
		return Mathf.Max(Mathf.Abs(_minY),_maxY);
	}
	
	public float GetExtentX() {
		return _maxX-_minX;
	}
	
	public float GetExtentY() {
		return _maxY-_minY;
	}
	
	public float GetMiddleX() {
		return (_maxX+_minX)/2.0f;
	}
	
	public float GetMiddleY() {
		return (_maxY+_minY)/2.0f;
	}
	
}
