/*
 * Holds serialized arrays of GUID strings and object references, plus instance IDs and an
 * initialized flag that are kept out of serialization and so are not saved with the component.
 */
using UnityEngine;

public class FG_GameObjectGUIDs : MonoBehaviour {
	
	public string[] guids = new string[0];

	public Object[] objects = new Object[0];
	
	[System.NonSerialized]
	public int[] instanceIDs;
	
	[System.NonSerialized]
	public bool initialized;
	
	private FG_GameObjectGUIDs() {
	}
	
}
