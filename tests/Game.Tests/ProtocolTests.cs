/*
 * Checks the protobuf message table and the wire form of the generated messages. The table is
 * checked for its size, some ids and print levels, and each registered type against its own
 * descriptor. A theory round-trips one message from each proto file through the parser found by
 * its id. The last tests check that fields holding default values are left out of the encoding and
 * that a single set field is the only one written.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Protocols;
using Xunit;

namespace Game.Tests;

public class ProtocolTests
{
    [Fact]
    public void MessageTableMapsTypesToIdsAndDescriptors()
    {
        var table = MessageTable.Get();
        Assert.Same(table, MessageTable.Get());
        // The count of registered types; adding or removing a message changes it.
        Assert.Equal(135, table.Count);
        Assert.Equal(111, table[typeof(ReqVerifyWorld)].msgid);
        // ReqVerifyWorld and AckVerifyWorld share one id, so the id alone does not pick a type.
        Assert.Equal(table[typeof(ReqVerifyWorld)].msgid, table[typeof(AckVerifyWorld)].msgid);
        Assert.Equal(152, table[typeof(NtfVehicleList)].msgid);
        Assert.Equal(-1, table[typeof(ReqAckHeartBeat)].printLevel);
        Assert.Equal(0, table[typeof(AckVerifyBattle)].printLevel);
        // Each registered type points at its own entry of its file's descriptor.
        foreach (var type in table.Keys)
        {
            // Descriptor is a static property of each generated message, so reflection reads it
            // with a null target.
            var descriptor = (MessageDescriptor)type.GetProperty("Descriptor").GetValue(null);
            Assert.Equal(type.Name, descriptor.Name);
            Assert.Equal(type, descriptor.ClrType);
        }
    }

    /// <summary>
    /// One message from each proto file, with nested lists, enums, a negative expire time and a
    /// teamID of 1L &lt;&lt; 40, which needs more than 32 bits.
    /// </summary>
    public static TheoryData<IMessage> OneMessagePerFile => new()
    {
        new NtfVehicleList { list = { new VehicleData { id = "fa_002", usable = true, expire_time = -5, paint_index = 3, wingmanID = "w1",
            paint_list = { new PaintData { id = "p1", current_color = "#fff" } } } } },
        new NtfTeamInfoChange { teamID = 1L << 40, owner = 9, teamState = TeamState.Gaming_team, gameSubMode = GameSubMode.BossMode,
            battle_info = { new PlayerBattleInfo { id = 9, name = "n", isReady = true } } },
        new AckVerifyWorld { error_code = ConnectError.ReconnectSuccess_Connect, roles = "r" },
        new AckListPosts { errorCode = PostError.Banned, list = { new PostData { postID = 7, title = "t" } } },
    };

    [Theory]
    [MemberData(nameof(OneMessagePerFile))]
    public void MessageParsedByTheTypeOfItsIdComesBackEqual(IMessage sent)
    {
        var table = MessageTable.Get();
        var id = table[sent.GetType()].msgid;
        // Req and Ack share an id; the receiver picks the type of the same direction.
        var type = table.Single(kv => kv.Value.msgid == id && kv.Key.Name[..3] == sent.GetType().Name[..3]).Key;
        var parser = (MessageParser)type.GetProperty("Parser").GetValue(null);
        // The bytes carry no type name, so parsing with the type picked by id must give back every
        // field, nested lists included.
        var received = parser.ParseFrom(sent.ToByteArray());
        Assert.Equal(sent, received);
        // Re-encoding must give exactly as many bytes as CalculateSize predicted for the message
        // sent.
        Assert.Equal(sent.CalculateSize(), received.ToByteArray().Length);
    }

    /// <summary>
    /// Every field holds its default (zero, false, empty string, the enum value zero, or a null
    /// sub-message), so each message must encode to nothing.
    /// </summary>
    public static TheoryData<IMessage> DefaultMessages => new()
    {
        new ReqAckHeartBeat { ctime = 0 },
        new VehicleData { id = "", usable = false, paint_index = 0 },
        new NtfTeamInfoChange { teamState = TeamState.Idle_Team, gameSubMode = GameSubMode.IndividualMode },
        new AckSingleGameStart { error_code = BattleError.Success_Battle },
        new NtfStartUseItem { skillType = SkillType.ItemSkill, wingmanAction = WingmanAction.Start },
        new NtfItemResult { result_mask = EResultMask.EMASH_NONE },
        new NtfDeath { DeathType = DeathType.Normal_Death },
        new AckCreateRole { error_code = RenameError.Succeed },
        new ReqSetVehiclePaint { paintData = null },
    };

    [Theory]
    [MemberData(nameof(DefaultMessages))]
    public void DefaultFieldsAreNotWritten(IMessage message)
    {
        Assert.Equal(0, message.CalculateSize());
        Assert.Empty(message.ToByteArray());
    }

    [Fact]
    public void OnlyTheSetFieldIsWritten()
    {
        // Only the field set is written; the enum value is cast from an int, so no named member is
        // needed.
        Assert.Equal(new byte[] { 16, 5 }, new ReqAckHeartBeat { stime = 5 }.ToByteArray());
        Assert.Equal(new byte[] { 40, 2 }, new NtfDeath { DeathType = (DeathType)2 }.ToByteArray());
    }
}
