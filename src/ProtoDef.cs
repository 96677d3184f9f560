/// <summary>
/// The ids of the messages between the client and the match server, and of the student PC's data on the main loop.
/// </summary>
public enum ProtoDef : ushort
{
    LoginReq = 1,
    LoginAck,
    ServerSyncAck,
    ServerBaseSyncAck,
    FirstSyncAck,
    CurGameProgressAck,
    TeamNameAndLogoAck,
    HitNotify,
    WarningAck,
    OverLimit,
    WeaponFire,
    ResultDataAck,
    JudgeMessage,
    RobotStatusNotifiy,
    RuneSyncAck,
    RuneNotify,
    BaseDefenceNotify,
    MapOffsetAck,
    ClientVersionQuery,
    ClientVersionAck,
    ServerToClient,
    ClientToServer,
    StudentPCToClient,
    UpdateSupplyDataSync,
    ElevatorNotify,
    ChatAck,
    GMCommand,
}
