/// <summary>
/// The modules of a robot, as ServerSync gives them.
/// </summary>
public class RobotModule
{
    public byte powerModule;
    public byte rfidNum;
    public byte[] rfid = new byte[2];
    public byte bloodNum;
    public byte[] blood = new byte[3];
    public byte shooterDetectNum;
    public byte[] shooterDetect = new byte[3];
    public byte uwbNum;
    public byte uwb;
    public byte strikeNum;
    public byte[] strike = new byte[10];
    public byte cameraNum;
    public byte camera;
}
