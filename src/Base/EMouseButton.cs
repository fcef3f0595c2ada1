/*
 * Enum naming five mouse buttons, LeftButton through XButton2.
 */
namespace Base
{
    public enum EMouseButton
    {
        LeftButton,
        MiddleButton,
        RightButton,
        XButton1,
        XButton2,
    }
}
