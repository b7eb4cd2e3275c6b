/// <summary>
/// UIdata that passed and cached the static values
/// ponyCount make sure the end of the level
/// </summary>
public class UIData
{
    /// <summary>
    /// Static, so these values persist across scene loads until they are reset.
    /// </summary>
    public static int ponyCount = 0;
    public static int bonuses;
    public static int time;
    public static void Show(IFace interFace)
    {
        interFace.ShowCount();
    }
}
