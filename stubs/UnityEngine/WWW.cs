// Part of the plain stand-in for the Unity engine: a web request that a coroutine can wait for with `yield return www`.
// For now the device has no network: every request is done at once with the error "no network".
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW : YieldInstruction
	{
		byte[] received = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			Send(url, null, null);
		}

		// Posts the form's fields to the address.
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Send(url, form == null ? new byte[0] : form.data, form);
		}

		// Unity keeps the bundle in a cache by version; the stand-in asks the network each time.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			WWW www = new WWW(url);
			www.version = version;
			return www;
		}

		public string url { get; private set; }
		internal int version;

		// False while the request runs; a coroutine that yields this WWW waits until it is true.
		public bool isDone { get; private set; }
		// From 0 to 1; 1 once done.
		public float progress { get; private set; }
		// Null on success, otherwise what went wrong.
		public string error { get; private set; }

		public byte[] bytes { get { return received; } }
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

		// The bundle the body holds; null when the request failed.
		public AssetBundle assetBundle { get; internal set; }

		// ---- the one place where a request goes out ----

		// HTTP HAND-OFF: a later step hands the request (url; the body postData and the fields of form when
		// posting) to an HTTP client here, leaving isDone false until Finish is called with its answer.
		// For now the device has no network.
		void Send(string address, byte[] postData, WWWForm form)
		{
			Finish(null, "no network");
		}

		// Ends the request with the body received (null for none) and the error (null on success).
		internal void Finish(byte[] body, string failure)
		{
			received = body ?? new byte[0];
			error = failure;
			progress = 1f;
			isDone = true;
		}
	}
}
