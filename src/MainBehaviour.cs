/*
 * Drives a timed touch-scan sequence as a state machine. Touching the fingerprint collider starts
 * TOUCH. Holding it for _touchTime pans the camera to the analysis view while the StartAnalyzing
 * coroutine swaps texts and emitters. ANALIZING replays the recorded touch path with a particle,
 * and FADE_TO_RESULT pans on to a random result whose colors fade in. Update advances both Faders
 * and dispatches on _state each frame. Releasing early, Escape or OnBack return to IDLE through
 * StartIdleState, which undoes what the other states turn on. _movementRecorder is written during
 * TOUCH and read during ANALIZING.
 */
using UnityEngine;
using System.Collections;

public class MainBehaviour : MonoBehaviour {

	public GameObject _bar1;
	public GameObject _bar2;
	public GameObject _fingerprint;
	public GameObject _glow;
	public ParticleEmitter _particleObject;
	public ParticleSystem _particleObjectAnalize;
	public ParticleSystem _particleObjectAnalyzePart2;
	public ParticleSystem _particleScan2;
	public PackedSprite _phase1Hendl;
	public PackedSprite _phase2Hendl;
	public PackedSprite _phase3Hendl;
	public UIButton _phase3ReturnButton;
	public SpriteText _idleText;
	public SpriteText _touchText;
	public SpriteText _analyzeText;
	/// <summary>
	/// Holds the text of the current analysis phase. The StartAnalyzing coroutine sets it, and
	/// UpdateAnalizing shows it with the animated dots.
	/// </summary>
	string _analyzeInternalText;
	public PackedSprite _resultBackground;
	public SpriteText _resultTitle;
	public SpriteText _resultDescription;
	GlowBehaviour _glowBehaviour;
	
	/// <summary>
	/// Holds the camera position as found at wake. Idle returns the camera here and seeds
	/// _cameraFader with its x.
	/// </summary>
	Vector3 _cameraStartPosition;
	
	/// <summary>
	/// Holds the color the result background fades from, captured before idle paints the background
	/// black.
	/// </summary>
	Color _resultFromColor;
	Color _resultToColor;
	
	public Transform _part1Pos;
	public Transform _part2Pos;
	public Transform _part3Pos;
	
	public TranslateToTarget _analyzePart1;
	public TranslateToTarget _analyzePart2;
	
	public FacebookBehaviour _facebookBehaviour;
	public GUISkin _skin;
	
	// states
	enum State {
		IDLE,
		TOUCH,
		FADE_TO_ANALZE,
		ANALIZING,
		FADE_TO_RESULT,
		RESULT
	};
	
	State _state;
	
	/// <summary>
	/// Counts seconds spent in the current state. Each state that uses it resets it on entry.
	/// </summary>
	float _timer;
	
	public float _touchTime = 4.0f;
	public float _fadeTime = 0.5f;
	public float _analizingTime = 4.0f;
	
	/// <summary>
	/// Drives the 0 to 3 dot animation appended to the status texts.
	/// </summary>
	float _guiHelpTimer = 0.0f;
	int _numPoints = 0;
	
	public MdotMBehaviour _mdotmBehaviour;
	
	MovementRecorder _movementRecorder = new MovementRecorder();
	TextResources _texts = new TextResources();
	TextResources.Entry _resultingEntry;
	
	Irrelevant.Fader _cameraFader = new Irrelevant.Fader();
	Irrelevant.Fader _colorFader = new Irrelevant.Fader();
	
	string _points = string.Empty;
	
	// Use this for initialization
	void Awake () {
		// At 15 frames per second, frames are about 0.067 s apart, which is shorter than the 0.1 s
		// covered by each sample slot of _movementRecorder.
		Application.targetFrameRate = 15;
		this._texts.Awake();
		
		_glowBehaviour = _glow.GetComponent<GlowBehaviour>();
		// Read before the camera is moved below, so it holds the scene's own camera position.
		_cameraStartPosition = Camera.main.transform.position;
		_movementRecorder.Initialize(_touchTime);
		
		_touchText.gameObject.SetActiveRecursively(false);
		// This must run before StartIdleState, which sets the background to black; reading it
		// afterwards would make every result fade start from black.
		_resultFromColor = _resultBackground.Color;
		
		Camera.main.transform.position = _part1Pos.position;
		
		_particleObjectAnalyzePart2.enableEmission = false;
		
		StartIdleState();
		
		
		VungleAndroid.init("com.GardaDex.ScanMyMood");
		VungleAndroid.setSoundEnabled(true);
	}
	
	// Use this for initialization
	void Start () {
		_analyzePart1.FadeIn(false);
		_analyzePart2.FadeOut(false);
	}
	
	public void OnBack() {
		Debug.Log("OnBack pressed");
		_mdotmBehaviour.ShowInterstitionalAd();
		
		StartIdleState();
	}
	
	// Update is called once per frame
	void Update () {
		
		// In idle, Escape quits. In any other state it shows a video ad when one is ready,
		// otherwise requests an interstitial, and then returns to idle.
		if( Input.GetKeyDown(KeyCode.Escape) == true ) {
			if (_state == State.IDLE) {
				Application.Quit();
			} else {
				if (VungleAndroid.isVideoAvailable()) {
					VungleAndroid.displayAdvert();
				} else {
					_mdotmBehaviour.ShowInterstitionalAd();
				}
				StartIdleState();
			}
		}
		
		// The Faders advance before the state handlers so those handlers read this frame's values.
		// A settled Fader does nothing here.
		_cameraFader.Update(Time.deltaTime);
		_colorFader.Update(Time.deltaTime);
		
		switch (_state) {
			case State.IDLE :
				UpdateIdle();
				break;
			case State.TOUCH :
				UpdateTouch();
				break;
			case State.FADE_TO_ANALZE :
				UpdateFadeToAnalize();
				break;
			case State.ANALIZING :
				UpdateAnalizing();
				break;
			case State.FADE_TO_RESULT :
				UpdateFadeToResult();
				break;
			case State.RESULT :
				UpdateResult();
				break;
		}
		
		UpdateGuiHelpTimer();
	}
	
	void StartIdleState() {
		
		// Gives each touch fresh sample arrays and bounds, so a new scan never replays an old
		// path.
		_movementRecorder.Initialize(_touchTime);
		
		_state = State.IDLE;
		// Both the camera and its fader are reset, so a pan interrupted midway does not resume.
		Camera.main.transform.position = _cameraStartPosition;
		_cameraFader.SetTo(_cameraStartPosition.x);
		_particleObject.emit = false;
		_particleScan2.enableEmission = false;
		_bar1.SetActiveRecursively(false);
		_bar2.SetActiveRecursively(false);
		_glowBehaviour.FadeOut();
		_idleText.gameObject.SetActiveRecursively(true);
		_touchText.gameObject.SetActiveRecursively(false);
		_particleObjectAnalyzePart2.enableEmission = false;
		// An analysis left early is stopped, so its later steps do not turn its emitters on in idle.
		StopCoroutine("StartAnalyzing");
		_particleObjectAnalize.enableEmission = false;
		
		_phase1Hendl.PlayAnim(0);
		// The result visuals go black so the next result fades in from black.
		_phase3Hendl.Color = Color.black;
		_phase3ReturnButton.Color = Color.black;
		_resultBackground.Color = Color.black;
	}
	
	void StartTouchState() {
		_state = State.TOUCH;
		_timer = 0.0f;
		_glowBehaviour.FadeIn();
		_glow.active = true;
		_particleObject.emit = true;
		_particleScan2.enableEmission = true;
		_bar1.SetActiveRecursively(true);
		_bar2.SetActiveRecursively(true);
		_idleText.gameObject.SetActiveRecursively(false);
		_touchText.gameObject.SetActiveRecursively(true);
		_phase1Hendl.PlayAnim(1);
		
	}
	
	void UpdateIdle() {
		if (Input.GetMouseButton(0)) {
			Ray ray	= Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a press whose ray first hits the fingerprint's collider starts a scan; touches
			// anywhere else keep the state idle.
			if( Physics.Raycast( ray, out hit ) && hit.collider.gameObject == _fingerprint ) {
				StartTouchState();
			}
		}
	}
	
	void UpdateTouch() {
		_timer += Time.deltaTime;
		
		// Holding for _touchTime seconds completes data collection. Letting go earlier aborts to
		// idle and discards the path.
		if (_timer >= _touchTime) {
			Debug.LogWarning("UpdateTouch -> StartAnalyzing");
			_state = State.FADE_TO_ANALZE;
			// StartCoroutine runs StartAnalyzing up to its first wait immediately, so the pan and
			// emitter changes begin this frame. Starting it by name is what lets StopCoroutine in
			// StartIdleState cancel it.
			StartCoroutine("StartAnalyzing");
			
		} else if ( !Input.GetMouseButton(0)) {
			StartIdleState();
			
		} else {
			// show touch effect
			Vector3 touchPos = Input.mousePosition;
			Ray ray	= Camera.main.ScreenPointToRay(touchPos);
			// Takes the point along the ray at a distance of the camera's z plus one. Only its x
			// and y move the effects below, which keep their own depth.
			Vector3 worldPos = ray.GetPoint(Camera.main.transform.position.z+1.0f);
			
			// Samples are stored by elapsed time. _timer is still below _touchTime here, so the
			// index fits the array sized from _touchTime.
			_movementRecorder.RecordValue(_timer, worldPos);
			
			_particleObject.transform.position = new Vector3(worldPos.x,worldPos.y, _particleObject.transform.position.z);
			_particleScan2.transform.position = new Vector3(worldPos.x,worldPos.y, _particleScan2.transform.position.z);
		}
		
		_touchText.Text = Language.Get("COLLECTING_DATA")+_points;
	}
	
	/// <summary>
	/// Runs the analysis in two halves. For the first _analizingTime/2 seconds it shows TEXT1 with
	/// the first analyze part and emitter, then it shows TEXT3 with the second part, and the second
	/// emitter starts 0.5 s later.
	/// </summary>
	public IEnumerator StartAnalyzing() {
		Debug.LogWarning("Start Analyzing");
		
		_phase1Hendl.PlayAnim(2);
		
		_cameraFader.FadeTo(_part2Pos.position.x, _fadeTime);
		
		_state = State.FADE_TO_ANALZE;
		_timer = 0.0f;
		
		_glow.active = false;
		_particleObject.emit = false;
		_particleScan2.enableEmission = false;
		_particleObjectAnalize.enableEmission = true;
		_bar1.SetActiveRecursively(false);
		_bar2.SetActiveRecursively(false);
		
		_analyzePart1.FadeIn(false);
		_analyzePart2.FadeOut(false);
		
		Debug.Log("Setting Text1");
		_analyzeInternalText = Language.Get("ANALYZING.TEXT1");
		
		yield return new WaitForSeconds(_analizingTime/2.0f);
		
		_analyzeInternalText = Language.Get("ANALYZING.TEXT3");
		_analyzePart1.FadeOut(true);
		_analyzePart2.FadeIn(true);
		_particleObjectAnalize.enableEmission = false;
		
		yield return new WaitForSeconds(0.5f);
		_particleObjectAnalyzePart2.enableEmission = true;
	}
	
	void UpdateFadeToAnalize() {
		_timer += Time.deltaTime;
		
		Vector3 pos = Camera.main.transform.position;
		// The camera x follows the eased value of _cameraFader, so the pan starts and ends slowly.
		pos.x = _cameraFader.GetValueSin();
		Camera.main.transform.position = pos;
		
		// The state change uses its own timer over the same _fadeTime the fader was given.
		if (_timer >= _fadeTime) {
			_timer = 0.0f;
			_state = State.ANALIZING;
			_particleObject.emit = true;
		}
	}
	
	void UpdateAnalizing() {
		_timer += Time.deltaTime;
		// Replays the touch path faster, by a factor of _touchTime/(_analizingTime/2). With 4 and
		// 4 the factor is 2, so at 1 s it reads the 2 s sample and the whole 4 s path plays in 2
		// s; later times hold the last sample.
		Vector3 pos = _movementRecorder.GetValue(_timer*(_touchTime/(_analizingTime/2.0f)));
		
		pos.z = -114.0f;
		// Centers the path on the middle of its bounding box and scales each axis so the box spans
		// 4 units, from -2 to 2. Extents are at least 0.2, so the divisions never hit zero.
		Vector3 middlePos = new Vector3(_movementRecorder.GetMiddleX(), _movementRecorder.GetMiddleY(), 0.0f);
		pos -= middlePos;
		pos.x = pos.x*4.0f/_movementRecorder.GetExtentX();
		pos.y = pos.y*4.0f/_movementRecorder.GetExtentY();
		
		_particleObjectAnalize.transform.position = pos + new Vector3(-20.0f, 0.0f,  0.0f);
		
		// ANALIZING lasts 1.5 times _analizingTime, which is 6 s for a value of 4. That is longer
		// than the replay, so the particle rests on the last point before the pan.
		if (_timer >= _analizingTime*1.5f) {
			_state = State.FADE_TO_RESULT;
			_timer = 0.0f;
			_cameraFader.FadeTo(_part3Pos.position.x, _fadeTime);
			_particleObjectAnalize.enableEmission = false;
		}
		
		_analyzeText.Text = _analyzeInternalText+_points;
	}
	
	void UpdateFadeToResult() {
		_timer += Time.deltaTime;
		
		Vector3 pos = Camera.main.transform.position;
		pos.x = _cameraFader.GetValueSin();
		Camera.main.transform.position = pos;
		
		if (_timer >= _fadeTime) {
			_timer = 0.0f;
			_state = State.RESULT;
			// A random entry supplies the animation, texts and target color of this result.
			_resultingEntry = _texts.GetRandomEntry();
			_phase3Hendl.PlayAnim((int)_resultingEntry.anim);
			Debug.Log("Settings resultingEntry");
			
			
			StartResult();
			
			// SetTo comes first so the fade always starts at 0 and runs to 1 over 2 seconds.
			_colorFader.SetTo(0.0f);
			_colorFader.FadeTo(1.0f, 2.0f);
			
			_resultBackground.Color = Color.black;
			_phase3Hendl.Color = Color.black;
			_phase3ReturnButton.Color = Color.black;
		}
	}
	
	void StartResult() {
		_resultTitle.Text = _resultingEntry.Headline;
		_resultDescription.Text = _resultingEntry.Description;
		_resultToColor = _resultingEntry.color;
		
		// The image name appended depends on the result's animation. Any animation not listed gets
		// the same image as BEWUNDERUNG.
		string imgURL = "http://media.example/chickometer/";
		switch (_resultingEntry.anim) {
			case HendlAnims.EKSTASE:
				imgURL+="freude.png";
				break;
			case HendlAnims.WUT:
				imgURL+="wut.png";
				break;
			case HendlAnims.ABSCHEU:
				imgURL+="abscheu.png";
				break;
			case HendlAnims.AUFMERKSAM:
				imgURL+="aufmerksam.png";
				break;
			case HendlAnims.TRAUER:
				imgURL+="trauer.png";
				break;
			case HendlAnims.STAUNEN:
				imgURL+="staunen.png";
				break;
			case HendlAnims.ERSCHUETTERT:
				imgURL+="erschuettert.png";
				break;
			case HendlAnims.BEWUNDERUNG:
				imgURL+="bewunderung.png";
				break;
			default:
				imgURL+="bewunderung.png";
				break;
		}
		
		// Builds the share post from the texts just written to the labels, with the title wrapped
		// in bold.
		_facebookBehaviour.PreparePost("<b>"+_resultTitle.Text+"</b>", _resultDescription.Text+" <center></center>Get yourself tested too for <b>free</b>!", "https://play.google.com/store/apps/details?id=com.GardaDex.ScanMyMood&feature", "Scan my Mood - Chicken Edition", imgURL);
	}
	
	void UpdateResult() {
		// Blends linearly from _resultFromColor to the entry color by the fader value. At 0.5,
		// each channel is the average of the two colors.
		Color newColor = new Color((1.0f-_colorFader.GetValue())*_resultFromColor.r+_colorFader.GetValue()*_resultToColor.r,
			(1.0f-_colorFader.GetValue())*_resultFromColor.g+_colorFader.GetValue()*_resultToColor.g,
			(1.0f-_colorFader.GetValue())*_resultFromColor.b+_colorFader.GetValue()*_resultToColor.b,
			(1.0f-_colorFader.GetValue())*_resultFromColor.a+_colorFader.GetValue()*_resultToColor.a);
		_resultBackground.Color = newColor;
		// The character and the return button fade from invisible to opaque white over the same 2
		// seconds.
		_phase3Hendl.Color = new Color(1.0f,1.0f,1.0f,_colorFader.GetValue());
		_phase3ReturnButton.Color = new Color(1.0f,1.0f,1.0f,_colorFader.GetValue());
	}
	
	void UpdateGuiHelpTimer() {
		_guiHelpTimer += Time.deltaTime;
		// Adds one dot every half second and wraps after three, giving "", ".", "..", "..." and
		// then "" again.
		if (_guiHelpTimer > 0.5f) {
			_guiHelpTimer = 0.0f;
			_numPoints = (_numPoints + 1) % 4;
			_points = new string('.', _numPoints);
		}
	}
}
