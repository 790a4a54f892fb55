// Stand-in for the Unity engine: WWW and WWWForm over real HTTP (System.Net.Http) in the background
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace UnityEngine {
public sealed class WWW : IDisposable {
	static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
	readonly Task task;
	string err; byte[] data = new byte[0];
	public string url { get; }
	public WWW(string url, byte[] postData) : this(url, postData, null) { }
	public WWW(string url, byte[] postData, Hashtable headers) { this.url = url; task = Task.Run(() => Fetch(postData, headers)); }
	async Task Fetch(byte[] post, Hashtable headers) {
		try {
			var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (post != null) req.Content = new ByteArrayContent(post);
			if (headers != null) foreach (DictionaryEntry h in headers) {
				string k = h.Key.ToString(), v = h.Value?.ToString();
				if (k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && req.Content != null) req.Content.Headers.TryAddWithoutValidation(k, v);
				else req.Headers.TryAddWithoutValidation(k, v);
			}
			using HttpResponseMessage r = await http.SendAsync(req);
			data = await r.Content.ReadAsByteArrayAsync();
			if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
		} catch (Exception x) { err = x.InnerException?.Message ?? x.Message; }
	}
	internal void Wait() { try { task.Wait(TimeSpan.FromSeconds(30)); } catch (AggregateException) { } }
	public bool isDone => task.IsCompleted;
	public string error => isDone ? err : null;
	public string text => isDone ? Encoding.UTF8.GetString(data) : "";
	public void Dispose() { }
}
}
