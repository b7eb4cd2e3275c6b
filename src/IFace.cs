/// <summary>
/// Interface for Interface
/// </summary>
public interface IFace
{
    /// <summary>
    /// Implementers refresh their own text from the static counters in UIData.
    /// </summary>
    void ShowCount();

}
