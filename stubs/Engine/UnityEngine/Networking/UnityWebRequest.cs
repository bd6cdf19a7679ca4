// Stand-in for the engine's UnityEngine.Networking web requests: GET over System.Net.Http to loopback hosts (127.0.0.1, localhost), reads of file: addresses and the outside services' stand-ins that fill Hosts, finished before SendWebRequest returns; any other host answers a network error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		/// <summary>
		/// This always decodes the bytes as UTF-8. Unity reads the charset from the response's
		/// Content-Type header and uses UTF-8 only when none is given.
		/// </summary>
		public string text => data == null ? null : Encoding.UTF8.GetString(data);
		internal virtual void Received(byte[] bytes) => data = bytes;
	}

	public class DownloadHandlerBuffer : DownloadHandler { }

	public class DownloadHandlerTexture : DownloadHandler
	{
		public Texture2D texture { get; private set; }
		internal override void Received(byte[] bytes)
		{
			base.Received(bytes);
			texture = new Texture2D();
			texture.LoadImage(bytes);
		}
		/// <summary>
		/// If the handler is missing or is not a DownloadHandlerTexture, this gives null; Unity
		/// throws instead.
		/// </summary>
		public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		/// <summary>Outside services' stand-ins by host name: each answers a request in place of the network.</summary>
		internal static readonly Dictionary<string, Func<HttpRequestMessage, HttpResponseMessage>> Hosts = new Dictionary<string, Func<HttpRequestMessage, HttpResponseMessage>>();

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public string url { get; set; }
		public string method { get; set; }
		/// <summary>Seconds; 0 waits without limit.</summary>
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public bool isNetworkError { get; private set; }
		public bool isHttpError => responseCode >= 400;

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

		/// <summary>Runs the request to the end, then hands back an operation that is already done.</summary>
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			try { Run(); }
			catch (Exception e) { isNetworkError = true; error = e.Message; }
			isDone = true;
			var op = new UnityWebRequestAsyncOperation { webRequest = this };
			op.Complete();
			return op;
		}

		void Run()
		{
			Uri uri = new Uri(url);
			if (uri.IsFile)
			{
				if (!File.Exists(uri.LocalPath)) { isNetworkError = true; error = "Cannot connect to destination host"; return; }
				downloadHandler?.Received(File.ReadAllBytes(uri.LocalPath));
				responseCode = 200;
				return;
			}
			Hosts.TryGetValue(uri.Host, out var service);
			if (!uri.IsLoopback && service == null) { isNetworkError = true; error = "Cannot resolve destination host"; return; }
			using var cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
			using var request = new HttpRequestMessage(new HttpMethod(method), uri);
			using HttpResponseMessage response = service != null ? service(request) : s_http.SendAsync(request, cts.Token).GetAwaiter().GetResult();
			responseCode = (long)response.StatusCode;
			byte[] body = response.Content.ReadAsByteArrayAsync(cts.Token).GetAwaiter().GetResult();
			if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
			downloadHandler?.Received(body);
		}

		/// <summary>
		/// This does nothing. In Unity, Dispose frees the request's native resources and, by
		/// default, disposes its download handler.
		/// </summary>
		public void Dispose() { }
	}

	public static class UnityWebRequestTexture
	{
		public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };
	}
}
