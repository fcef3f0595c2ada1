/*
 * Shared screen positions for menus and icon rows. The fields are static and not readonly, so any
 * code can change them. Icon rows share y 410.4 and start further left as the icon count grows: x
 * goes 486.4, 409.6, 332.8, 268.8, 192, so a six-icon row starts at the same point as MainMenuPos.
 */
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace TempleDeath
{
    public static class TempleDeathLayoutPositions
    {
        public static Vector2 MainMenuPos = new Vector2(192f, 410.4f);
        public static Vector2 With2IconsPos = new Vector2(486.4f, 410.4f);
        public static Vector2 With3IconsPos = new Vector2(409.59998f, 410.4f);
        public static Vector2 With4IconsPos = new Vector2(332.8f, 410.4f);
        public static Vector2 With5IconsPos = new Vector2(268.8f, 410.4f);
        public static Vector2 With6IconsPos = new Vector2(192f, 410.4f);
        public static Vector2 NextPos = new Vector2(1024f, 540f);
        public static Vector2 FlopPos = new Vector2(1049.6f, 489.6f);
        public static Vector2 OptionMenuPos = new Vector2(640f, 180f);
        public static Vector2 EndDemoMenuPos = new Vector2(832f, 467.99997f);
        public static Vector2 PauseMenuPos = new Vector2(384f, 216.00002f);
        public static Vector2 IconTextPos = new Vector2(-5f, 180f);
    }
}
