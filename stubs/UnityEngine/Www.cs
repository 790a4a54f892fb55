// Stand-in for the Unity engine: WWW, a POST over real HTTP (System.Net.Http) in the background
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace UnityEngine {
public sealed class WWW {
	static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
	readonly Task task;
	string err; byte[] data = new byte[0];
	public WWW(string url, byte[] postData) { task = Task.Run(() => Fetch(url, postData)); }
	async Task Fetch(string url, byte[] post) {
		try {
			using HttpResponseMessage r = await http.PostAsync(url, new ByteArrayContent(post));
			data = await r.Content.ReadAsByteArrayAsync();
			if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
		} catch (Exception x) { err = x.InnerException?.Message ?? x.Message; }
	}
	/// <summary>
	/// Unity's WWW has no Wait; this one blocks the caller for at most 30 seconds.
	/// </summary>
	internal void Wait() { try { task.Wait(TimeSpan.FromSeconds(30)); } catch (AggregateException) { } }
	public bool isDone => task.IsCompleted;
	public string error => isDone ? err : null;
	public string text => isDone ? Encoding.UTF8.GetString(data) : "";
}
}
