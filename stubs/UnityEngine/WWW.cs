// Stand-in for the Unity 3.x engine: WWW and WWWForm over real HTTP (System.Net.Http). A GET,
// or a POST of the form's fields; a coroutine that yields a WWW waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<(string text, string error)> request;
		public string url { get; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = Send(url, form);
		}
		static async Task<(string, string)> Send(string url, WWWForm form)
		{
			try
			{
				var response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				string body = await response.Content.ReadAsStringAsync();
				return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
			}
			catch (Exception e) { return ("", e.Message); }
		}
		// waits (for the request's own time-out at the most) and tells whether it is done
		internal bool Wait() { request.Wait(TimeSpan.FromSeconds(15)); return request.IsCompleted; }
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return isDone ? request.Result.text : ""; } }
		public string error { get { return isDone ? request.Result.error : null; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public float uploadProgress { get { return progress; } }
		public void Dispose() { }
	}
}
