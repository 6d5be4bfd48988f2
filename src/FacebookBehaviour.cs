using UnityEngine;

/// <summary>
/// Shares the result through Facebook's web feed dialog; no login and no SDK.
/// </summary>
public class FacebookBehaviour : MonoBehaviour {

	public string _appId;
	
	string _feedURL;
	
	public void PreparePost(string caption, string description, string link, string name, string picture) {
		_feedURL = "https://www.facebook.com/dialog/feed?app_id="+Escape(_appId)+"&link="+Escape(link)+"&picture="+Escape(picture)
			+"&name="+Escape(name)+"&caption="+Escape(caption)+"&description="+Escape(description)+"&redirect_uri="+Escape(link);
	}
	
	// Called by the result screen's share button.
	public void OnShare() {
		Application.OpenURL(_feedURL);
	}
	
	static string Escape(string value) {
		return System.Uri.EscapeDataString(value);
	}
}
