namespace Base
{
    /// <summary>
    /// Owns the visibility of a Drawable; Update returns true when the visibility has to be read
    /// again.
    /// </summary>
    public interface IVisibilityUpdater : IUpdatable
    {
        bool GetVisibility();

        void SetVisibility(bool a_visible);
    }
}
