using UnityEngine;

/// <summary>
/// Opens a page of UrlDictionary; OnClose comes when the game is back from the browser.
/// </summary>
public class WebPage : MonoBehaviour 
{
	public delegate void WebPageHandler();
	public static event WebPageHandler OnOpen;
	public static event WebPageHandler OnClose;
	
	public UrlDictionary.Url url;
	private bool opened;
	
	public void Open()
	{
		if(OnOpen != null)
			OnOpen();
		// The caller's row may be destroyed at once (the free item), so a watcher of its own waits for the return.
		new GameObject("WebPage").AddComponent<WebPage>().opened = true;
		Application.OpenURL(UrlDictionary.GetUrl(url));
	}
	
	void OnApplicationPause(bool pause)
	{
		if(pause || !opened)
			return;
		Destroy(gameObject);
		if(OnClose != null)
			OnClose();
	}
}
