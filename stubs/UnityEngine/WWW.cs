// Part of the plain stand-in for the Unity engine: a web request that a coroutine can wait for with `yield return www`.
// Only the game's server on this machine is reached (GAME_SERVER_HOSTS, at Send); any other address fails at once, as with no network.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : YieldInstruction
	{
		byte[] received = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			Send(url, null);
		}

		// Posts the form's fields to the address.
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Send(url, form == null ? new byte[0] : form.data);
		}

		// Unity keeps the bundle in a cache by version; the stand-in asks the network each time.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url);
		}

		public string url { get; private set; }

		// False while the request runs; a coroutine that yields this WWW waits until it is true.
		public bool isDone { get { if (answer != null && answer.IsCompleted) Arrive(); return done; } }
		bool done;
		// From 0 to 1; 1 once done.
		public float progress { get; private set; }
		// Null on success, otherwise what went wrong.
		public string error { get; private set; }

		// The body read as UTF-8 text.
		public string text { get { return Encoding.UTF8.GetString(received); } }

		// A new blank image for the body (nothing is decoded).
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D();
				t.name = url ?? "";
				return t;
			}
		}

		// The bundle the body holds; null when the request failed. Its one asset is a blank GameObject named after the file.
		public AssetBundle assetBundle
		{
			get
			{
				if (bundle != null || !isDone || error != null) return bundle;
				string name = System.IO.Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);
				bool wasLoading = Engine.loadingAsset;
				Engine.loadingAsset = true;
				try { bundle = new AssetBundle(); bundle.Add(name, new GameObject(name)); }
				finally { Engine.loadingAsset = wasLoading; }
				return bundle;
			}
		}
		AssetBundle bundle;

		// ---- the one place where a request goes out ----

		// GAME_SERVER_HOSTS maps the game server's hosts, as written in its URLs, to ports on 127.0.0.1, e.g.
		// "users.example:8100=8931,games.example:8100=8931,models.example=8931". A request to a
		// mapped host goes to that port through HttpClient and stays not done until the answer comes; any other fails at once.
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false });
		Task<HttpResponseMessage> answer;

		void Send(string address, byte[] postData)
		{
			Uri uri;
			int port = 0;
			if (Uri.TryCreate(address, UriKind.Absolute, out uri))
				foreach (string pair in (Environment.GetEnvironmentVariable("GAME_SERVER_HOSTS") ?? "").Split(','))
					if (pair.Trim().StartsWith(uri.Authority + "=")) int.TryParse(pair.Trim().Substring(uri.Authority.Length + 1), out port);
			if (port <= 0) { Finish(null, "no network"); return; }
			string local = "http://127.0.0.1:" + port + uri.PathAndQuery;
			answer = postData == null ? http.GetAsync(local) : http.PostAsync(local, new ByteArrayContent(postData) { Headers = { ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded") } });
		}

		// On the main thread, once the answer is in (isDone asks): ends the request with it.
		void Arrive()
		{
			Task<HttpResponseMessage> t = answer;
			answer = null;
			if (t.IsFaulted || t.IsCanceled) { Finish(null, t.IsFaulted ? t.Exception.GetBaseException().Message : "canceled"); return; }
			HttpResponseMessage r = t.Result;
			Finish(r.Content.ReadAsByteArrayAsync().Result, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
		}

		// Ends the request with the body received (null for none) and the error (null on success).
		internal void Finish(byte[] body, string failure)
		{
			received = body ?? new byte[0];
			error = failure;
			progress = 1f;
			done = true;
		}
	}
}
