/*
 * Hosts one root control on a screen: each frame the control is updated, given the controlling
 * player's input and drawn at the origin before the base screen draws over it, and pressing Back
 * on any controller exits the screen.
 */
using Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Base
{
    public class SingleControlScreen : GameScreen
    {
        protected Control RootControl;

        public SingleControlScreen()
            : base()
        {
        }

        public override void Draw(GameTime gameTime)
        {
            // Draw Controls
            if (RootControl != null)
                Control.BatchDraw(
                    RootControl,
                    ScreenManager.GraphicsDevice,
                    ScreenManager.SpriteBatch,
                    Vector2.Zero,
                    gameTime);

            // Base Draw AFTER all Controls are drawn
            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Update controls
            RootControl.Update(gameTime);

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex p;

            if (input.IsNewButtonPress(Buttons.Back, null, out p))
            {
                ExitScreen();
            }

            // Handle Input for Controls
            RootControl.HandleInput(input, ControllingPlayer.Value);

            base.HandleInput(input);
        }
    }
}
