namespace Base
{
    /// <summary>
    /// Object a dynamic menu can describe; the layer decides which object's menu wins.
    /// </summary>
    public interface IDescriptible
    {
        int GetLayer();
    }
}
