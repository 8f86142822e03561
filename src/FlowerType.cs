/// <summary>
/// Direction in which flowersManager lets the flowers fall.
/// </summary>
public enum FlowerType
{
    Down,
    Upward,
    Sloping_left,
    Sloping_right,
}
