// Stand-in for UnityEngine.WWW and WWWForm: real HTTP for 127.0.0.1 and localhost, done at once,
// so the request is finished when the script first looks; any other host fails at once with an
// error text, as an offline device does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public partial class WWWForm {
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value ?? "")); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
		public void AddBinaryData(string name, byte[] data) { AddField(name, Convert.ToBase64String(data)); }
		/// <summary>
		/// The file name and MIME type are ignored and the data goes as a base64 text field, unlike
		/// Unity, which sends a multipart file part.
		/// </summary>
		public void AddBinaryData(string name, byte[] data, string fileName, string mimeType) { AddBinaryData(name, data); }
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
	}

	public partial class WWW : IDisposable {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url { get; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		public float progress => isDone ? 1f : 0f;
		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
		/// <summary>
		/// An empty texture, made anew on each read; Unity decodes the downloaded image.
		/// </summary>
		public Texture2D texture => new Texture2D();

		public WWW(string url) : this(url, (byte[])null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) {
			this.url = url;
			try {
				var uri = new Uri(url);
				if (uri.Host != "127.0.0.1" && uri.Host != "localhost") { error = "Could not resolve host: " + uri.Host; return; }
				var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
				if (postData != null) {
					req.Content = new ByteArrayContent(postData);
					string type = headers != null && headers.TryGetValue("Content-Type", out string t) ? t : "application/x-www-form-urlencoded";
					req.Content.Headers.TryAddWithoutValidation("Content-Type", type);
				}
				if (headers != null) foreach (var h in headers.Where(h => h.Key != "Content-Type")) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using (HttpResponseMessage res = client.Send(req)) {
					bytes = res.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					foreach (var h in res.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			} finally {
				isDone = true;
			}
		}
		/// <summary>
		/// The version is ignored and nothing is cached; Unity keeps the download in its cache by
		/// version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
		public void Dispose() { }
	}
}
