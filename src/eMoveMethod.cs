/// <summary>
/// Lists eight movement options: left-right, up-down, and clockwise or counterclockwise circles in
/// the XY, XZ and YZ planes.
/// </summary>
public enum eMoveMethod
{
    LeftRight,
    UpDown,
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
    CircularXZ_Clockwise,
    CircularXZ_CounterClockwise,
    CircularYZ_Clockwise,
    CircularYZ_CounterClockwise
}
