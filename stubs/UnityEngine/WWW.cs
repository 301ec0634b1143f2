// Stand-in for the engine's WWW: real HTTP requests. Host.UrlMap maps URL prefixes to this machine; a request
// whose host is not loopback after mapping is never sent and fails with "Could not resolve host: <host>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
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
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task task;
		string body, failure;
		bool disposed;
		Dictionary<string, string> headers = new Dictionary<string, string>();

		public WWW(string url) : this(url, HttpMethod.Get, null, null) { }
		public WWW(string url, WWWForm form) : this(url, HttpMethod.Post, new FormUrlEncodedContent(form.fields), null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, HttpMethod.Post, new ByteArrayContent(postData), headers) { }

		WWW(string url, HttpMethod method, HttpContent content, Dictionary<string, string> requestHeaders)
		{
			string mapped = Host.UrlMap.Where(m => url.StartsWith(m.Key)).OrderByDescending(m => m.Key.Length)
				.Select(m => m.Value + url.Substring(m.Key.Length)).FirstOrDefault() ?? url;
			Uri uri = new Uri(mapped);
			if (!uri.IsLoopback) { failure = "Could not resolve host: " + uri.Host; task = Task.CompletedTask; return; }
			HttpRequestMessage request = new HttpRequestMessage(method, uri) { Content = content };
			foreach (KeyValuePair<string, string> h in requestHeaders ?? new Dictionary<string, string>())
				if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) { content.Headers.Remove(h.Key); content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
			task = Send(request, uri);
		}

		async Task Send(HttpRequestMessage request, Uri uri)
		{
			try
			{
				HttpResponseMessage response = await client.SendAsync(request);
				body = await response.Content.ReadAsStringAsync();
				foreach (var h in response.Headers.Concat(response.Content.Headers))
					headers[h.Key.ToUpperInvariant()] = h.Value.First();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (HttpRequestException)
			{
				failure = "Failed to connect to " + uri.Host + " port " + uri.Port + ": Connection refused";
			}
		}

		/// <summary>Blocks until the reply is in (the engine resumes a coroutine yielding this on the next frame).</summary>
		internal void Wait() { if (disposed) throw new ObjectDisposedException("WWW"); task.Wait(); }

		/// <summary>Releases the request; reading it afterwards throws, as the engine's does.</summary>
		public void Dispose() { disposed = true; }

		public string text { get { Wait(); return body ?? ""; } }
		public string error { get { Wait(); return failure; } }
		public Dictionary<string, string> responseHeaders { get { Wait(); return headers; } }
	}
}

namespace UnityEngine.Networking
{
	/// <summary>Present only so that the scripts' "using UnityEngine.Networking" resolves.</summary>
	public static class NetworkingNamespace { }
}
