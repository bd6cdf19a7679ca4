// Stand-in for the game's servers: the update address (ChannelConfig.UpdateDomain, port 20080, AssetUpdater.cs): the asset files over HTTP.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

/// <summary>
/// Answers GET /PATH with the file PATH below the served folder (Assets/StreamingAssets, so the
/// client's /1/AssetDatabase.bytes and the files it lists), 404 for anything else. Runs on its own
/// tasks: it only reads files.
/// </summary>
class UpdateServer
{
	readonly string m_root;

	public UpdateServer()
	{
		Settings s = Host.Settings;
		m_root = Path.GetFullPath(s.UpdateRoot ?? FindRoot() ?? ".");
		var listener = new HttpListener();
		listener.Prefixes.Add("http://" + s.Host + ":" + s.UpdatePort + "/");
		listener.Start();
		Log("serving " + m_root + " on http://" + s.Host + ":" + s.UpdatePort + "/");
		_ = Serve(listener);
	}

	/// <summary>Assets/StreamingAssets in the working folder or a folder above it.</summary>
	static string FindRoot()
	{
		for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
			if (Directory.Exists(Path.Combine(dir.FullName, "Assets")))
				return Path.Combine(dir.FullName, "Assets", "StreamingAssets");
		return null;
	}

	void Log(string text)
	{
		if (!Host.Settings.Quiet) Console.WriteLine("[update] " + text);
	}

	async Task Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context = await listener.GetContextAsync();
			string path = Path.GetFullPath(Path.Combine(m_root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
			bool found = path.StartsWith(m_root) && File.Exists(path);
			Log(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + (found ? " 200" : " 404"));
			context.Response.StatusCode = found ? 200 : 404;
			if (found)
			{
				byte[] data = File.ReadAllBytes(path);
				context.Response.ContentLength64 = data.Length;
				await context.Response.OutputStream.WriteAsync(data);
			}
			context.Response.Close();
		}
	}
}
