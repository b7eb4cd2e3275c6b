/// <summary>
/// Lists the horizontal directions, with None meaning no horizontal movement.
/// </summary>
public enum HorizontalDir
{
    None, Left, Right
}
