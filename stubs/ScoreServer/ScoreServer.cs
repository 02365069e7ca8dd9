// The stand-in for the game's web server: stores submitted scores, serves them and the developer message and version texts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ScoreServer
{
	public class ScoreServer : IDisposable
	{
		// Path parts to put after Url in the WebController's URL fields (the code's own URLs are placeholders).
		public const string SubmitPath = "submitHighScore";
		public const string HighScorePath = "highScore";
		public const string MessagePath = "messageFromDeveloper";
		public const string VersionFile = "flashVersion.txt";

		private readonly HttpListener listener = new HttpListener();
		private readonly List<Dictionary<string, string>> scores = new List<Dictionary<string, string>>();
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly string message;
		private readonly string version;
		private Thread thread;

		public ScoreServer(int port, string message, string version)
		{
			Url = "http://127.0.0.1:" + port + "/";
			this.message = message ?? string.Empty;
			this.version = version ?? string.Empty;
			listener.Prefixes.Add(Url);
		}

		public string Url { get; private set; }
		public string SubmitUrl { get { return Url + SubmitPath; } }
		public string HighScoreUrl { get { return Url + HighScorePath; } }
		public string MessageUrl { get { return Url + MessagePath; } }

		// A copy of the stored scores, oldest first, each with its fields in posted order.
		public IReadOnlyList<IReadOnlyDictionary<string, string>> Scores
		{
			get { lock (scores) { return scores.ConvertAll(s => (IReadOnlyDictionary<string, string>)new Dictionary<string, string>(s)); } }
		}

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true };
			thread.Start();
		}

		public void Stop()
		{
			if (listener.IsListening) { listener.Stop(); }
			listener.Close();
		}

		public void Dispose() { Stop(); }

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }	// stopped
				try { Answer(context); }
				catch (Exception e) { Console.Error.WriteLine("ScoreServer: " + e.Message); }
			}
		}

		private void Answer(HttpListenerContext context)
		{
			string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
			string last = path.Substring(path.LastIndexOf('/') + 1);
			Dictionary<string, string> fields;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
			{
				fields = ParseForm(reader.ReadToEnd());
			}
			string text = null;
			if (Is(last, SubmitPath))
			{
				lock (scores) { scores.Add(fields); times.Add(DateTime.UtcNow); }
				text = "OK";
			}
			else if (Is(last, HighScorePath)) { text = HighScores(fields); }
			else if (Is(last, MessagePath)) { text = message; }
			else if (Is(last, VersionFile)) { text = version; }

			byte[] body = Encoding.UTF8.GetBytes(text ?? "Not found");
			context.Response.StatusCode = text == null ? 404 : 200;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		// Filters: zipCode (equal), withinTime (submitted at most that many seconds ago),
		// numRecords (at most that many lines). One score per line: its fields as key=value&key=value,
		// escaped as in a form.
		private string HighScores(Dictionary<string, string> filter)
		{
			string zip, within, num;
			filter.TryGetValue("zipCode", out zip);
			filter.TryGetValue("withinTime", out within);
			filter.TryGetValue("numRecords", out num);
			double seconds;
			bool useTime = double.TryParse(within, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds);
			int max;
			if (!int.TryParse(num, out max) || max < 0) { max = int.MaxValue; }

			StringBuilder text = new StringBuilder();
			int count = 0;
			lock (scores)
			{
				for (int i = 0; i < scores.Count && count < max; i++)
				{
					string scoreZip;
					scores[i].TryGetValue("zipCode", out scoreZip);
					if (!string.IsNullOrEmpty(zip) && scoreZip != zip) { continue; }
					if (useTime && (DateTime.UtcNow - times[i]).TotalSeconds > seconds) { continue; }
					List<string> pairs = new List<string>();
					foreach (KeyValuePair<string, string> field in scores[i])
					{
						pairs.Add(Uri.EscapeDataString(field.Key) + "=" + Uri.EscapeDataString(field.Value));
					}
					text.Append(string.Join("&", pairs)).Append('\n');
					count++;
				}
			}
			return text.ToString();
		}

		private static Dictionary<string, string> ParseForm(string body)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
				fields[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return fields;
		}

		private static bool Is(string segment, string name)
		{
			return string.Equals(segment, name, StringComparison.OrdinalIgnoreCase);
		}
	}
}
