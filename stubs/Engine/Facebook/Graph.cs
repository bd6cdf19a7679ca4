// Stand-in for the Facebook Graph service (graph.facebook.com): answers the web-request stand-in for the user that Assets/StreamingAssets/signin.json signs in.
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Web;

namespace Facebook.Unity
{
	/// <summary>
	/// <c>GET /{id}/picture</c> answers a blank 1x1 PNG and <c>GET /{id}?fields=name</c> a JSON object with the user's name
	/// and id, for the settings file's Facebook user with its token as <c>access_token</c>; anything else is an HTTP 400 with
	/// an error object.
	/// </summary>
	static class Graph
	{
		public const string Host = "graph.facebook.com";
		static readonly byte[] s_blank = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

		public static HttpResponseMessage Answer(HttpRequestMessage request)
		{
			var user = SignInSettings.User("facebook");
			string[] path = request.RequestUri.AbsolutePath.Trim('/').Split('/');
			var query = HttpUtility.ParseQueryString(request.RequestUri.Query);
			if (user == null || path[0] != user.Value.Key || query["access_token"] != SignInSettings.Token("facebook", user.Value.Key))
				return Reply(HttpStatusCode.BadRequest, "{\"error\":{\"message\":\"Invalid OAuth access token.\",\"type\":\"OAuthException\"}}");
			if (path.Length == 2 && path[1] == "picture")
				return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(s_blank) };
			if (path.Length == 1 && query["fields"] == "name")
				return Reply(HttpStatusCode.OK, JsonSerializer.Serialize(new Dictionary<string, string> { ["name"] = user.Value.Value, ["id"] = user.Value.Key }));
			return Reply(HttpStatusCode.BadRequest, "{\"error\":{\"message\":\"Unsupported get request.\",\"type\":\"GraphMethodException\"}}");
		}

		static HttpResponseMessage Reply(HttpStatusCode code, string json) => new HttpResponseMessage(code) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
	}
}
