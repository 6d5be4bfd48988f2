/*
 * Deactivates its own game object as soon as the component wakes, so that object starts the scene
 * inactive.
 */
using UnityEngine;

public class DisableOnAwake : MonoBehaviour {
	
	public void Awake() {
		gameObject.active = false;	
	}

}
