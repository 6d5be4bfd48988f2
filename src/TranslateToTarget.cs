/*
 * Moves and scales this object between its starting position at _startScale and _targetPos at full
 * scale, driven by a Fader value where 0 means start and 1 means target. FadeIn and FadeOut either
 * snap straight to an end or start a fade over _scaleTime. Update then blends position and scale
 * each frame and, when the fade stops, snaps to whichever end the final value is nearer.
 */
using UnityEngine;
using Irrelevant;
public class TranslateToTarget : MonoBehaviour {

    public Transform _targetPos;
    public float _startScale = 0.3f;

    private Vector3 _startPos;
    private Vector3 _curPos;
    public float _scaleTime = 2.0f;
    private Fader _fader;

	// Use this for initialization
	void Awake () {
        _fader = new Fader();
        _startPos = this.transform.position;
        // The target's z is set to the start z, so the move stays in one depth plane; this changes
        // the target Transform itself.
        _targetPos.position= new Vector3(_targetPos.position.x, _targetPos.position.y, _startPos.z);
    }

    public void FadeIn(bool animate)
    {
        if (animate == false)
        {
            this.gameObject.transform.position = _targetPos.position;
            this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            _fader.SetTo(1.0f); 
        }
        else
        {
            _fader.FadeTo(1.0f, _scaleTime);
        }
    }

    public void FadeOut(bool animate)
    {
        if (animate == false)
        {
            this.gameObject.transform.position = _startPos;
            this.gameObject.transform.localScale = new Vector3(_startScale, _startScale, _startScale);
            _fader.SetTo(0.0f);
        }
        else
        {
            _fader.FadeTo(0.0f, _scaleTime);
        }
    }
	
	// Update is called once per frame
	public void Update () {
        if (_fader.IsFading() == true)
        {
            _fader.Update(Time.deltaTime);
            if (_fader.IsFading() == false)
            {
                // Values above 0.5 count as reaching the target, and anything else counts as
                // returning to the start.
                if (_fader.GetValue() > 0.5)
                {
                    this.gameObject.transform.position = _targetPos.position;
                    this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    _fader.SetTo(1.0f);
                }
                else
                {
                    this.gameObject.transform.position = _startPos;
                    this.gameObject.transform.localScale = new Vector3(_startScale, _startScale, _startScale);
                    _fader.SetTo(0.0f);
                }
            }
            else
            {
                float scaler = _fader.GetValueSin();
                float negativeScaler = 1-scaler;
                // Maps 0..1 onto _startScale..1: with _startScale 0.3 and scaler 0.5, scale is 0.5
                // * 0.7 + 0.3 = 0.65.
                float scale = scaler * (1.0f-_startScale) + _startScale;
                float newx = _startPos.x * negativeScaler + _targetPos.position.x * scaler;
                float newy = _startPos.y * negativeScaler + _targetPos.position.y * scaler;
                float newz = _startPos.z ;
                this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
                this.gameObject.transform.position = new Vector3(newx, newy, newz);
            }
        }
	}
}
