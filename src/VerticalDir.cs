/// <summary>
/// Lists the vertical directions, with None meaning no vertical movement.
/// </summary>
public enum VerticalDir
{
    None, Up, Down
}
