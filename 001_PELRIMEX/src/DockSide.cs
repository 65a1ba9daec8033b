/// <summary>
/// Sides an item can dock to; None is zero, so it's the default.
/// </summary>
public enum DockSide {
    Bottom   = 4,
    Left     = 1,
    None     = 0,
    Right    = 2,
    Top      = 3
}
