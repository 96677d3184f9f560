/*
 * Numbers four robot types from 1 to 4 inside the ZhandouServer namespace.
 */
namespace ZhandouServer
{
    public enum RobotType
    {
        RoberTypeNormol = 1,
        RobotTypeAttacker = 2,
        RobotTypeEngineer = 3,
        RobotTypeWalker = 4,
    }
}
