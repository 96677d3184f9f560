/*
 * Runs the battle scene inside the test process, with no network. The static constructor registers
 * the prefabs, builds the canvas and runs one frame before any test. Receive turns a struct into
 * bytes, parses them back with BytesToStruct, posts the result as a received message on the main
 * loop and dispatches it at once. All the tests read and write the one ClientDataManager.Instance,
 * so each test has to undo the state it changes that the others depend on.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The battle screen's handlers, fed through the main loop in this process, without the network.
/// </summary>
public class DataTests
{
    /// <summary>
    /// This runs once, before the first test of the class, so the scene exists before any message
    /// or frame.
    /// </summary>
    static DataTests()
    {
        BattleScene.RegisterPrefabs();
        BattleScene.CreateCanvas();
        PlayerLoop.RunFrame();
    }

    static void Receive(ProtoDef id, object proto)
    {
        // The handler gets what BytesToStruct parses from the bytes, as it would for network data,
        // so a field that does not survive serialization fails the test.
        byte[] bytes = ProtoManager.StructToBytes(proto);
        ThreadPool.MainLoop.PostEvent(new RecvProtoEvent(id, ProtoManager.BytesToStruct(bytes, 0, proto.GetType())));
        // Dispatch runs the posted event now, so the assertions that follow a Receive already see
        // its effect.
        ThreadPool.MainLoop.Dispatch();
    }

    [Fact]
    public void ServerDataLandsInClientDataManager()
    {
        ClientDataManager data = ClientDataManager.Instance;
        // Entry 8 of robotstatus lands in robotsData[11], as the assertions below show;
        // courtYawOffset 90 becomes MapYawOffset.
        FirstSync first = new FirstSync { battleFirstData = new BattleFirstData { progress = 5, isPaused = 1 }, robotstatus = new RobotStatusNotify[16], courtYawOffset = 90 };
        first.robotstatus[8].connState = 1;
        Receive(ProtoDef.FirstSyncAck, first);
        TeamNameAndLogos teams = new TeamNameAndLogos { currentRound = 2, teamsInfo = new TeamNameAndLogo[2] };
        // The single byte 65 reads back as the college name "A", and the score of teamsInfo[1]
        // becomes ScoreBlue.
        teams.teamsInfo[1] = new TeamNameAndLogo { college_name = new byte[] { 65 }, score = 3 };
        Receive(ProtoDef.TeamNameAndLogoAck, teams);
        // Here the robot ID 4 goes straight to robotsData[4], unlike the array index of FirstSync.
        Receive(ProtoDef.RobotStatusNotifiy, new RobotStatusNotify { robotUserId = 4, wifiWeak = 1 });
        Receive(ProtoDef.RuneSyncAck, new AttackRuneStatusSyncData { attackRuneStatus = new[] { new AttackRuneStatus(), new AttackRuneStatus { status = 3 } } });
        // supplyId 3 selects the entry supplyStatus[3], which takes robotId 12.
        Receive(ProtoDef.UpdateSupplyDataSync, new SupplySync { supplyId = 3, robotId = 12, usableBullets = 100 });
        ServerBaseSync bases = new ServerBaseSync { robotsBaseSyncData = new RobotBaseSyncData[16] };
        // Entry 8 lands in robotsData[11], the same robot as robotstatus[8], where the two buffer
        // values become the thresholds 60 and 10.
        bases.robotsBaseSyncData[8] = new RobotBaseSyncData { fixPowerBufferRecoverable = 60, fixPowerBufferUnrecoverable = 10 };
        Receive(ProtoDef.ServerBaseSyncAck, bases);

        Assert.Equal(5, data.GameProgressStatus);
        Assert.Equal(1, data.isPaused);
        Assert.Equal(1, data.robotsData[11].robotStatus.connState);
        Assert.Equal(90f, data.MapYawOffset);
        Assert.Equal(2, data.currentRound);
        Assert.Equal("A", data.teamInfos[1].college_name);
        Assert.Equal(3, data.ScoreBlue);
        Assert.Equal(1, data.robotsData[4].robotStatus.wifiWeak);
        Assert.Equal(3, data.attackRuneStatus[1].status);
        Assert.Equal(12, data.supplyStatus[3].robotId);
        Assert.Equal(new[] { 60f, 10 }, new[] { data.robotsData[11].fixCachePowerRecoverableThreshold, data.robotsData[11].fixCachePowerUnrecoverableThreshold });

        // A later MapOffsetAck replaces the yaw offset that FirstSync set, so 90 becomes 45.
        Receive(ProtoDef.MapOffsetAck, new MapAngleOffset { yawOffset = 45 });
        Assert.Equal(45f, data.MapYawOffset);
    }

    [Fact]
    public void ClientCustomDataIsKept()
    {
        // There are six header bytes, with 0x0b,0x01 and 0x03,0x01 low byte first as in
        // CommunicationTests, and the ClientCustomData bytes are copied in at offset 6.
        byte[] block = new byte[64];
        new byte[] { 0x00, 0xD2, 0x0b, 0x01, 0x03, 0x01 }.CopyTo(block, 0);
        ProtoManager.StructToBytes(new ClientCustomData { data1 = 1.5f, data2 = 2, data3 = 3, mask = 7 }).CopyTo(block, 6);
        Receive(ProtoDef.ServerToClient, new CommunicationByteData { data = block });

        ClientDataManager data = ClientDataManager.Instance;
        Assert.Equal(new[] { 1.5f, 2, 3 }, new[] { data.data1, data.data2, data.data3 });
        Assert.Equal(7, data.mask);
    }

    [Fact]
    public void KeysOneAndTwoChooseTheGunOfATwoGunRobot()
    {
        ClientDataManager data = ClientDataManager.Instance;
        // Makes robot 3 the current robot, with robotType 2 and a successful login, the conditions
        // under which this test expects keys 1 and 2 to choose the gun.
        data.rdata = data.robotsData[3];
        data.rdata.robotType = 2;
        data.LoginStatus = (int)UILoginManager.LOGINSTATUS.LOGIN_SECCUESS;
        // A pressed key is seen only in the next RunFrame: Alpha2 gives gunType 1 there, then
        // Alpha1 gives 0.
        Input.Press(KeyCode.Alpha2);
        PlayerLoop.RunFrame();
        Assert.Equal(1, data.gunType);
        Input.Press(KeyCode.Alpha1);
        PlayerLoop.RunFrame();
        // This is reset before the assertion, because a failing Assert throws and would otherwise
        // leave the shared instance logged in for the other tests.
        data.LoginStatus = 0;
        Assert.Equal(0, data.gunType);
    }
}
