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

    Process m_server;
    readonly string[] m_serverOptions;
    readonly StringBuilder m_serverLog = new StringBuilder();
    readonly string m_persistent = Path.Combine(Path.GetTempPath(), "PlayerSession-" + Guid.NewGuid().ToString("N"));

    /// <summary>Starts the servers stand-in with these options; without <paramref name="withServer"/>, none.</summary>
    public PlayerSession(bool withServer = true, params string[] serverOptions)
    {
        Directory.CreateDirectory(m_persistent);
        m_serverOptions = serverOptions;
        if (withServer)
            StartServer();
    }

    /// <summary>Starts the servers stand-in (again after <see cref="StopServer"/>: with its state new, as a restarted server).</summary>
    public void StartServer()
    {
        m_server = Start("GameServer", m_serverOptions, m_serverLog);
        var watch = Stopwatch.StartNew();
        while (!Listening(20080) && watch.Elapsed.TotalSeconds < 30)
            Thread.Sleep(100);
    }

    /// <summary>Stops the servers stand-in, as a lost network or a server going down would.</summary>
    public void StopServer()
    {
        m_server.Kill(true);
        m_server.WaitForExit();
    }

    /// <summary>What the servers stand-in has logged so far.</summary>
    public string ServerLog { get { lock (m_serverLog) return m_serverLog.ToString(); } }

    /// <summary>
    /// Runs the player with these commands (one a line; quit is added) and returns what it printed. A
    /// <paramref name="second"/> player keeps its own persistent folder, so two can play at once.
    /// </summary>
    public string Play(string commands, int timeoutSeconds = 120, bool second = false)
    {
        var output = new StringBuilder();
        using Process player = Start("Player", new[] { second ? m_persistent + "-2" : m_persistent }, output);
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

    /// <summary>The lines of a `show`'s text from the object <paramref name="name"/> down to the next object at its depth or above; "" when it is not shown.</summary>
    public static string Subtree(string show, string name)
    {
        string[] lines = show.Split('\n');
        int start = Array.FindIndex(lines, l => l.TrimStart() == name || l.TrimStart().StartsWith(name + " "));
        if (start < 0)
            return "";
        int depth = lines[start].Length - lines[start].TrimStart().Length;
        int end = start + 1;
        while (end < lines.Length && lines[end].Length - lines[end].TrimStart().Length > depth)
            end++;
        return string.Join("\n", lines, start, end - start);
    }

    public void Dispose()
    {
        if (m_server != null && !m_server.HasExited)
        {
            m_server.Kill(true);
            m_server.WaitForExit();
        }
        foreach (string folder in new[] { m_persistent, m_persistent + "-2" })
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
    }
}

/// <summary>Sessions share the client's fixed ports, so they run one at a time.</summary>
[CollectionDefinition("Player", DisableParallelization = true)]
public class PlayerCollection
{
}
