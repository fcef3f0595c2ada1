namespace Base
{
    /// <summary>
    /// Enumeration value wrapped in an object, so game-specific enums can be handled by base code.
    /// </summary>
    public interface IEnum
    {
        int GetValue();
    }
}
