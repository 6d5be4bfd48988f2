// Stand-in for the EZ GUI plugin's sprite components: SpriteText, PackedSprite and UIButton keep
// what the game sets and draw nothing. Not the plugin's code.
using UnityEngine;

public class SpriteText : MonoBehaviour {
	public string Text;
}

public class PackedSprite : MonoBehaviour {
	public Color Color;
	/// <summary>
	/// The animation that PlayAnim started last, -1 before the first.
	/// </summary>
	public int playingAnim = -1;

	public void PlayAnim(int index) {
		playingAnim = index;
	}
}

public class UIButton : MonoBehaviour {
	public Color Color;
}
