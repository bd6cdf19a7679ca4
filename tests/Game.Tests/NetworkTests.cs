/*
 * Runs a real server and client over loopback TCP inside the test thread and checks what each side
 * sees. StartServer and StartClient build the two endpoints, add them to m_objects and capture the
 * accepted and connected peers through their event callbacks. Pump calls Update on every endpoint
 * until a condition holds, so all callbacks run on the test thread. m_clientPeer and m_serverPeer
 * are set only inside Update, so a test must pump, usually through Connected, before using them.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Protocols;
using SharpServer;
using Xunit;

namespace Game.Tests;

/// <summary>
/// xUnit builds a new instance for each test, so the constructor runs before every test and the
/// peer fields and event list start empty.
/// </summary>
public class NetworkTests : IDisposable
{
    /// <summary>
    /// Every server and client the test creates, in creation order; Pump updates them and Dispose
    /// releases them.
    /// </summary>
    readonly List<NetObject> m_objects = new();
    /// <summary>
    /// Each client event with whether the client was retrying at that moment, in the order Update
    /// raised them; the reconnect and refusal tests compare this sequence exactly.
    /// </summary>
    readonly List<(PeerEventType type, bool retrying)> m_clientEvents = new();
    /// <summary>
    /// Id of the thread that built the test; the client callback and the reply callback are checked
    /// against it.
    /// </summary>
    readonly int m_thread = Environment.CurrentManagedThreadId;
    IPeer m_clientPeer;
    /// <summary>
    /// Set on every Accept, so after a reconnect it holds the newest server-side peer.
    /// </summary>
    IPeer m_serverPeer;
    /// <summary>
    /// Kept in a field so the client callback can ask IsRetrying at the moment of each event.
    /// </summary>
    SharpServer.Client m_client;

    public NetworkTests()
    {
        // The message table is installed before any endpoint is created; Get returns the same
        // cached instance each call, as ProtocolTests checks.
        SharpServerConfig.MessageTable = MessageTable.Get();
    }

    public void Dispose()
    {
        foreach (var o in m_objects) o.Dispose();
    }

    (Server server, int port) StartServer(PeerEventHandler handler = null)
    {
        // The peer is stored before the test's own handler runs, so that handler already sees
        // m_serverPeer set.
        var server = new Server("test", 65536, 65536, 32000, (type, peer) =>
        {
            if (type == PeerEventType.Accept) m_serverPeer = peer;
            handler?.Invoke(type, peer);
        });
        m_objects.Add(server);
        // Port 0 lets the OS pick a free port; the bound port that Listen returns is what the
        // client connects to.
        return (server, server.Listen("127.0.0.1", 0));
    }

    SharpServer.Client StartClient(int port, int retries = 0, float retrySeconds = 1f)
    {
        m_client = new SharpServer.Client("k2uU", 65536, 65536, 32000, (type, peer) =>
        {
            // Client events must arrive on the thread that calls Update; an event raised on
            // another thread fails the test here.
            Assert.Equal(m_thread, Environment.CurrentManagedThreadId);
            // IsRetrying is read inside the callback, so the flag is that of the moment, e.g. true
            // on a Close that a reconnect will follow.
            m_clientEvents.Add((type, m_client.IsRetrying()));
            if (type == PeerEventType.Connect) m_clientPeer = peer;
        });
        m_objects.Add(m_client);
        // retries counts extra attempts: in the refusal test, retries 2 yields three ConnectRefuse
        // events.
        m_client.Connect("127.0.0.1", port, retries, retrySeconds);
        return m_client;
    }

    void Pump(Func<bool> done, double seconds = 5)
    {
        var watch = Stopwatch.StartNew();
        // Loops until done holds or the time limit passes; the 2 ms sleep keeps the loop from
        // spinning while the sockets are idle.
        while (!done() && watch.Elapsed.TotalSeconds < seconds)
        {
            // Iterates a copy, so the list may change during an Update without breaking the loop.
            foreach (var o in m_objects.ToArray()) o.Update();
            Thread.Sleep(2);
        }
        // Fails the test when the time limit ran out before the condition held.
        Assert.True(done());
    }

    /// <summary>Keeps updating for a while, to let anything that should not come show up.</summary>
    void PumpFor(double seconds)
    {
        var watch = Stopwatch.StartNew();
        // The condition turns true only once the time has passed, so this pumps for the whole
        // span, and anything arriving meanwhile is recorded.
        Pump(() => watch.Elapsed.TotalSeconds >= seconds);
    }

    void Connected()
    {
        // Both peers are set only from callbacks inside Update, so the link is up on both sides
        // once each is non-null.
        Pump(() => m_clientPeer != null && m_serverPeer != null);
    }

    [Fact]
    public void RequestAnsweredByReplyReachesItsCallbackOnTheUpdatingThread()
    {
        var (server, port) = StartServer();
        // The reply echoes reqid so that it is matched to this request; roles joins token and id,
        // so {id 7, token "t"} gives "t7".
        server.AddHandler<ReqVerifyWorld>((peer, req, reqid) =>
            peer.Response(new AckVerifyWorld { error_code = ConnectError.RepeatLogin_Connect, roles = req.token + req.id }, reqid));
        var client = StartClient(port);
        var byHandler = new List<AckVerifyWorld>();
        client.AddHandler<AckVerifyWorld>(byHandler.Add);
        Connected();

        AckVerifyWorld ack = null;
        int thread = 0;
        // Returns whether the request was sent; 5f is the reply timeout in seconds.
        Assert.True(m_clientPeer.RequestAndReceive<ReqVerifyWorld, AckVerifyWorld>(new ReqVerifyWorld { id = 7, token = "t" }, a =>
        {
            ack = a;
            thread = Environment.CurrentManagedThreadId;
        }, 5f));
        Pump(() => ack != null);

        Assert.Equal(ConnectError.RepeatLogin_Connect, ack.error_code);
        Assert.Equal("t7", ack.roles);
        Assert.Equal(m_thread, thread);
        // A reply delivered to its callback doesn't also reach the handler for its type.
        Assert.Empty(byHandler);
        Assert.Contains(m_clientEvents, e => e.type == PeerEventType.Receive);
    }

    [Fact]
    public void ReplyThatNeverComesCallsTheFailureCallbackWithTimeout()
    {
        var (server, port) = StartServer();
        StartClient(port);
        Connected();

        var failures = new List<MessageFailure>();
        bool answered = false;
        var watch = Stopwatch.StartNew();
        // The server registers no handler for ReqPlayerInfo, so no reply comes and the 0.3 s
        // timeout fires.
        Assert.True(m_clientPeer.RequestAndReceive<ReqPlayerInfo, AckPlayerInfo>(new ReqPlayerInfo { id = 3 }, a => answered = true, 0.3f, failures.Add));
        Pump(() => failures.Count > 0);

        Assert.True(watch.Elapsed.TotalSeconds >= 0.29);
        Assert.Equal(new[] { MessageFailure.Timeout }, failures);
        Assert.False(answered);
        Assert.Contains(m_clientEvents, e => e.type == PeerEventType.InvokeTimeout);
        // Pumping on shows that the failure callback fires once and never again.
        PumpFor(0.2);
        Assert.Single(failures);
    }

    [Fact]
    public void NotifyReachesTheHandlerOfItsType()
    {
        var (server, port) = StartServer((type, peer) =>
        {
            // A notify carries no request id, so only the handler registered for its type receives
            // it.
            if (type == PeerEventType.Accept) peer.Notify(new NtfEmojiUsing { ids = "e1,e2" });
        });
        var client = StartClient(port);
        var got = new List<NtfEmojiUsing>();
        var others = new List<NtfAvatarList>();
        client.AddHandler<NtfEmojiUsing>(got.Add);
        client.AddHandler<NtfAvatarList>(others.Add);
        Pump(() => got.Count > 0);

        Assert.Equal("e1,e2", Assert.Single(got).ids);
        Assert.Empty(others);
    }

    [Fact]
    public void AnswerToAPlainRequestReachesTheHandlerOfItsType()
    {
        var (server, port) = StartServer();
        server.AddHandler<ReqAckHeartBeat>((peer, req, reqid) =>
        {
            // A plain Request still carries a non-zero request id, which the response echoes.
            Assert.NotEqual(0, reqid);
            peer.Response(new ReqAckHeartBeat { ctime = req.ctime, stime = req.ctime + 1 }, reqid);
        });
        var client = StartClient(port);
        var beats = new List<ReqAckHeartBeat>();
        client.AddHandler<ReqAckHeartBeat>(beats.Add);
        Connected();

        // With no callback, the response goes to the client handler for its type; ctime 100 comes
        // back with stime 101.
        Assert.True(m_clientPeer.Request(new ReqAckHeartBeat { ctime = 100 }));
        Pump(() => beats.Count > 0);

        Assert.Equal(100, beats[0].ctime);
        Assert.Equal(101, beats[0].stime);
    }

    [Fact]
    public void ConnectionClosedByTheOtherSideRaisesClose()
    {
        var serverClosed = new List<IPeer>();
        var (server, port) = StartServer((type, peer) =>
        {
            if (type == PeerEventType.Close) serverClosed.Add(peer);
        });
        StartClient(port);
        Connected();

        // Close(true) closes gracefully; the client then reports a graceful close and refuses
        // further sends.
        m_serverPeer.Close(true);
        Pump(() => m_clientEvents.Any(e => e.type == PeerEventType.Close));

        // This client has no retries, so Close is its last event and isn't flagged as retrying.
        Assert.Equal((PeerEventType.Close, false), m_clientEvents.Last());
        Assert.True(m_clientPeer.IsClosedGracefully());
        Assert.False(m_clientPeer.Notify(new NtfEmojiUsing()));
        Assert.Same(m_serverPeer, Assert.Single(serverClosed));
    }

    [Fact]
    public void ConnectionLostWithRetriesLeftIsMadeAgain()
    {
        var (server, port) = StartServer();
        StartClient(port, retries: 2, retrySeconds: 1f);
        Connected();
        var first = m_clientPeer;
        var firstServerPeer = m_serverPeer;

        // Close(false) drops the link without a graceful close; with retries left, the client
        // connects again.
        firstServerPeer.Close(false);
        Pump(() => m_clientEvents.Any(e => e.type == PeerEventType.Reconnected));

        // The old link closes while retrying, Reconnecting follows, then a fresh Connect and
        // Reconnected once retrying has ended; Receive events are left out of the comparison.
        Assert.Equal(new[]
        {
            (PeerEventType.Connect, false), (PeerEventType.Close, true), (PeerEventType.Reconnecting, true),
            (PeerEventType.Connect, false), (PeerEventType.Reconnected, false),
        }, m_clientEvents.Where(e => e.type != PeerEventType.Receive));
        // A reconnect builds new peer objects on both sides.
        Assert.NotSame(first, m_clientPeer);
        Assert.NotSame(firstServerPeer, m_serverPeer);
    }

    [Fact]
    public void ConnectToAClosedPortRaisesConnectRefusePerAttempt()
    {
        // Binding port 0 and stopping at once gives a port with no listener for the test's short
        // span.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        StartClient(port, retries: 2, retrySeconds: 0.05f);
        // Three attempts, one ConnectRefuse each; the first two are flagged retrying, the last is
        // not.
        Pump(() => m_clientEvents.Count == 3);
        // Pumping on confirms that no fourth attempt follows.
        PumpFor(0.2);

        Assert.Equal(new[] { (PeerEventType.ConnectRefuse, true), (PeerEventType.ConnectRefuse, true), (PeerEventType.ConnectRefuse, false) },
            m_clientEvents);
        Assert.False(m_client.IsRetrying());
    }
}
