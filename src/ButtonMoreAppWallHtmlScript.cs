using System;
using UnityEngine;

[Serializable]
public class ButtonMoreAppWallHtmlScript : MonoBehaviour
{
	private GUITexture gui;

	private Color originalColor;

	public ButtonMoreAppWallHtmlScript()
	{
	}

	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		// Kept so the end of a touch, or its cancel, can undo the black tint set on press.
		originalColor = gui.color;
	}

	public virtual void Update()
	{
		bool hit;
		int i = 0;
		Touch[] touches = Input.touches;
		for (int count = touches.Length; i < count; i++)
		{
			hit = guiTexture.HitTest(touches[i].position);
			// Acting only on Began opens the wall once per touch, not every frame.
			if (touches[i].phase == TouchPhase.Began)
			{
				if (hit)
				{
					gui.color = Color.black;
					audio.Play();
					Application.OpenURL("http://ad.leadboltads.net/show_app_wall?section_id=123456789");
				}
			}
			if (touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled)
			{
				gui.color = originalColor;
			}
		}
	}
}
