/*
 * Holds one robot's values as the syncs set them, with its modules, status and eight buff slots
 * kept in separate objects. ClearData resets the robot by reflection: a fresh RobotData with the
 * same id supplies each public field's value, so a public field added later is reset too.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// One robot, as the server's syncs give it.
/// </summary>
public class RobotData
{
    public int robotID;
    public byte robotType;
    public int curHP;
    public int fixHP;
    /// <summary>
    /// x, y, z and the compass in w.
    /// </summary>
    public Vector4 position;
    public RobotModule robotModule = new RobotModule();
    public RobotStatus robotStatus = new RobotStatus();

    public float smallSpeed;
    public ushort smallCurHeat;
    public float bigSpeed;
    public ushort bigCurHeat;
    public ushort smallFrequence;
    public ushort bigFrequence;
    public float curPower;
    public float cachePower;
    public float customData1;
    public float customData2;
    public float customData3;
    public byte mask;
    public int exp;
    public int RTSHpChangeVal;
    public int byAttackTotal;
    public byte murderId;
    public byte[] buffSlots = new byte[8];
    public byte warningCredit;
    public ushort bulletSum;
    public ushort golfSum;
    public ushort remaindReviveTime;

    public ushort smallFixHeat;
    public ushort bigFixHeat;
    public float smallFixSpeed;
    public float bigFixSpeed;
    public float fixPower;
    public float fixCachePowerRecoverableThreshold;
    public float fixCachePowerUnrecoverableThreshold;
    public byte level;
    public int levelUpExp;
    public ushort curRebornCD;

    public RobotData(int id)
    {
        robotID = id;
    }

    /// <summary>
    /// Forgets all but the robot's id.
    /// </summary>
    public void ClearData()
    {
        // The new object supplies every default, including fresh RobotModule, RobotStatus and
        // buffSlots instances.
        RobotData empty = new RobotData(robotID);
        foreach (FieldInfo field in typeof(RobotData).GetFields())
        {
            // Reference fields take the new object's instances, so code still holding the old
            // robotModule, robotStatus or buffSlots no longer sees this robot's values.
            field.SetValue(this, field.GetValue(empty));
        }
    }
}
