/*
 * Replaces the attached SpriteText's text with Language.Get of it on Awake.
 */
using UnityEngine;

public class TranslateSpriteTextBehaviour : MonoBehaviour {

    private SpriteText _text;

    public void Awake () {
        _text = GetComponent<SpriteText>();
        _text.Text = Language.Get(_text.Text);
    }
}
