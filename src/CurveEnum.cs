/// <summary>
/// Which value a curve drives. Lua and the XJ XML pass the number as an int.
/// </summary>
public enum CurveEnum
{
    localPosX = 0,
    localPosY = 1,
    localPosZ = 2,
    eulerX = 3,
    eulerY = 4,
    eulerZ = 5,
    fov = 6,
}
