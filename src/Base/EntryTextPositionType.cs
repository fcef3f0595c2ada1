/*
 * Two ways to place an entry's text: OffestFromIcon or TopLeft.
 */
namespace Base
{
    public enum EntryTextPositionType
    {
        OffestFromIcon,
        TopLeft,
    }
}
