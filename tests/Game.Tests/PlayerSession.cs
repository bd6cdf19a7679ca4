using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Game.Tests;

/// <summary>
/// The game as a player runs it: the servers stand-in and the player program as processes on loopback, the
/// player fed typed commands. The client names its servers' ports itself, so sessions run one at a time.
/// </summary>
sealed class PlayerSession : IDisposable
{
    static readonly string s_root = FindRoot();
    static readonly string s_configuration = Path.GetFileName(Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));

    readonly Process m_server;
    readonly StringBuilder m_serverLog = new StringBuilder();
    readonly string m_persistent = Path.Combine(Path.GetTempPath(), "PlayerSession-" + Guid.NewGuid().ToString("N"));

    /// <summary>Starts the servers stand-in with these options; without <paramref name="withServer"/>, none.</summary>
    public PlayerSession(bool withServer = true, params string[] serverOptions)
    {
        Directory.CreateDirectory(m_persistent);
        if (!withServer)
            return;
        m_server = Start("GameServer", serverOptions, m_serverLog);
        var watch = Stopwatch.StartNew();
        while (!Listening(20080) && watch.Elapsed.TotalSeconds < 30)
            Thread.Sleep(100);
    }

    /// <summary>What the servers stand-in has logged so far.</summary>
    public string ServerLog { get { lock (m_serverLog) return m_serverLog.ToString(); } }

    /// <summary>Runs the player with these commands (one a line; quit is added) and returns what it printed.</summary>
    public string Play(string commands, int timeoutSeconds = 120)
    {
        var output = new StringBuilder();
        using Process player = Start("Player", new[] { m_persistent }, output);
        player.StandardInput.Write(commands.Trim() + "\nquit\n");
        player.StandardInput.Close();
        if (!player.WaitForExit(timeoutSeconds * 1000))
            player.Kill(true);
        player.WaitForExit();
        lock (output) return output.ToString();
    }

    static Process Start(string program, IEnumerable<string> args, StringBuilder log)
    {
        var info = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = s_root,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(Path.Combine(s_root, "stubs", program, "bin", s_configuration, "net10.0", program + ".dll"));
        foreach (string arg in args)
            info.ArgumentList.Add(arg);
        var process = new Process { StartInfo = info };
        DataReceivedEventHandler append = (_, e) => { if (e.Data != null) lock (log) log.AppendLine(e.Data); };
        process.OutputDataReceived += append;
        process.ErrorDataReceived += append;
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    static bool Listening(int port)
    {
        try
        {
            using var client = new TcpClient("127.0.0.1", port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Game.sln")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public void Dispose()
    {
        if (m_server != null && !m_server.HasExited)
        {
            m_server.Kill(true);
            m_server.WaitForExit();
        }
        if (Directory.Exists(m_persistent))
            Directory.Delete(m_persistent, true);
    }
}

/// <summary>Sessions share the client's fixed ports, so they run one at a time.</summary>
[CollectionDefinition("Player", DisableParallelization = true)]
public class PlayerCollection
{
}
