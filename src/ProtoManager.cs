using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// Turns the messages into the bytes that the server and the student PC exchange, and back.
/// </summary>
public class ProtoManager
{
    /// <summary>
    /// The struct of each message; null for a message without a body.
    /// </summary>
    public static readonly Dictionary<ProtoDef, Type> ProtoTypes = new Dictionary<ProtoDef, Type>
    {
        { ProtoDef.LoginReq, typeof(LoginReq) },
        { ProtoDef.LoginAck, typeof(LoginAck) },
        { ProtoDef.ServerSyncAck, typeof(ServerSync) },
        { ProtoDef.ServerBaseSyncAck, typeof(ServerBaseSync) },
        { ProtoDef.FirstSyncAck, typeof(FirstSync) },
        { ProtoDef.CurGameProgressAck, typeof(CurrentProgress) },
        { ProtoDef.TeamNameAndLogoAck, typeof(TeamNameAndLogos) },
        { ProtoDef.HitNotify, typeof(HitNotify) },
        { ProtoDef.WarningAck, typeof(WarningNotify) },
        { ProtoDef.OverLimit, typeof(OverLimitNotify) },
        { ProtoDef.WeaponFire, typeof(WeaponFireNotify) },
        { ProtoDef.ResultDataAck, typeof(ResultDataInfo) },
        { ProtoDef.JudgeMessage, typeof(JudgeMessage) },
        { ProtoDef.RobotStatusNotifiy, typeof(RobotStatusNotify) },
        { ProtoDef.RuneSyncAck, typeof(AttackRuneStatusSyncData) },
        { ProtoDef.RuneNotify, typeof(RuneNotify) },
        { ProtoDef.BaseDefenceNotify, typeof(BaseDefenceNotify) },
        { ProtoDef.MapOffsetAck, typeof(MapAngleOffset) },
        { ProtoDef.ClientVersionQuery, null },
        { ProtoDef.ClientVersionAck, typeof(ClientVersion) },
        { ProtoDef.ServerToClient, typeof(CommunicationByteData) },
        { ProtoDef.ClientToServer, typeof(CommunicationByteData) },
        { ProtoDef.UpdateSupplyDataSync, typeof(SupplySync) },
        { ProtoDef.ElevatorNotify, typeof(ElevatorNotify) },
        { ProtoDef.ChatAck, typeof(chat_message) },
        { ProtoDef.GMCommand, typeof(GameMangerCommand) },
    };

    public static byte[] StructToBytes(object structure)
    {
        structure = Fill(structure);
        byte[] bytes = new byte[Marshal.SizeOf(structure)];
        GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        Marshal.StructureToPtr(structure, handle.AddrOfPinnedObject(), false);
        handle.Free();
        return bytes;
    }

    /// <summary>
    /// Reads a struct of that type at offset; what the bytes lack of it stays zero.
    /// </summary>
    public static object BytesToStruct(byte[] bytes, int offset, Type type)
    {
        byte[] buffer = new byte[Marshal.SizeOf(type)];
        Array.Copy(bytes, offset, buffer, 0, Math.Min(buffer.Length, bytes.Length - offset));
        GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        object structure = Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
        handle.Free();
        return structure;
    }

    /// <summary>
    /// Gives each fixed array of the struct its full length, zero-filled: Mono marshals a shorter array by reading
    /// past its end.
    /// </summary>
    private static object Fill(object structure)
    {
        foreach (FieldInfo field in structure.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            MarshalAsAttribute marshal = field.GetCustomAttribute<MarshalAsAttribute>();
            if (marshal == null)
            {
                field.SetValue(structure, Fill(field.GetValue(structure)));
                continue;
            }
            Type element = field.FieldType.GetElementType();
            Array given = field.GetValue(structure) as Array;
            Array array = Array.CreateInstance(element, marshal.SizeConst);
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Fill(given != null && i < given.Length ? given.GetValue(i) : Activator.CreateInstance(element)), i);
            }
            field.SetValue(structure, array);
        }
        return structure;
    }
}
