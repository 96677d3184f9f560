/*
 * One robot's state, packed byte for byte with Pack = 1, so each field's type and order fix where
 * the next one starts. Inserting or reordering a field shifts the rest of ServerSync.
 */
using System.Runtime.InteropServices;

/// <summary>
/// One robot's state in ServerSync: red robots 1-8, then blue robots 11-18.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotSyncData
{
    public int curhp;
    public float x;
    public float y;
    public float z;
    public float compass;
    public byte power;
    /// <summary>
    /// rfidNum and the other ...Num bytes are each followed by slot fields that are always present,
    /// so the struct's size never depends on the counts.
    /// </summary>
    public byte rfidNum;
    public byte rfid0;
    public byte rfid1;
    public byte bloodNum;
    public byte blood0;
    public byte blood1;
    public byte blood2;
    public byte shooterDetectNum;
    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;
    public byte uwbNum;
    public byte uwb;
    public byte strikeNum;
    public byte strike0;
    public byte strike1;
    public byte strike2;
    public byte strike3;
    public byte strike4;
    public byte strike5;
    public byte strike6;
    public byte strike7;
    public byte strike8;
    public byte strike9;
    public byte cameraNum;
    public byte camera;
    public float curSmallSpeed;
    public ushort curSmallHeatEnergy;
    public float curBigSpeed;
    public ushort curBigHeatEnergy;
    public ushort curSmallFreq;
    public ushort curBigFreq;
    public float curPower;
    public float cachePower;
    public float coustomData1;
    public float coustomData2;
    public float coustomData3;
    public byte mask;
    public int curExp;
    public int rtsDmgData;
    public int byAttackTotal;
    public byte murderId;
    /// <summary>
    /// BuffSlot is laid out inline as its fixed 8-byte array, not as a reference.
    /// </summary>
    public BuffSlot buffSlot;
    public byte warningCredit;
    public ushort smallBulletsShootCnt;
    public ushort bigBulletsShootCnt;
    public ushort remaindReviveTime;
}
