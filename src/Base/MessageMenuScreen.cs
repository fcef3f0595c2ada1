/*
 * A popup that shows a centred message on a gradient panel, with icon buttons placed by a grid
 * layouter. It offers a cancel entry unless NoCancelButton is set, and a confirm entry only when
 * Accepted already has a handler at LoadContent time. Choosing an entry exits the screen and then
 * raises Cancelled or Accepted with the selecting player. Drawing dims the screens beneath, paints
 * the panel and message, and then lets the base class draw the entries over it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class MessageMenuScreen : MenuScreen
    {
        #region Events 
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;
        #endregion
        #region Fields

        string message;
        Texture2D gradientTexture;
        SpriteFont messageFont;
        string msgFontName;
        /// <summary>
        /// Must be set before LoadContent runs, because that is when the cancel entry is built.
        /// </summary>
        public bool NoCancelButton { get; set; }
        #endregion

        public MessageMenuScreen(string a_message, string a_msgFontName)
            : base(new GridMenuLayouter(2,350,350,new Vector2(352,504)))
        {
            this.message = a_message;
            IsPopup = true;
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
            msgFontName = a_msgFontName;
        }


        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            gradientTexture = content.Load<Texture2D>("Menu/gradient");
            messageFont = content.Load<SpriteFont>(msgFontName);
            // Cancel is added first, so it is entry 0, and the confirm entry, when present, is
            // entry 1.
            if (NoCancelButton == false)
            {
                // The label text is empty and is drawn only when selected; its offset of (0,155)
                // is relative to the icon's Position.
                MenuEntryIconWithText cancelButton = new MenuEntryIconWithText(content.Load<Texture2D>("Menu/icon_cancel"), content.Load<Texture2D>("Menu/selection_Highlight"), string.Empty, messageFont, new Vector2(0, 155));
                cancelButton.TextOnlyIfSelected = true;
                cancelButton.FontScale = 0.5F;
                cancelButton.SelectedColor = Color.White;

                cancelButton.Selected += cancelEntry_Selected;
                MenuEntries.Add(cancelButton);
            }
            // Handlers must attach to Accepted before the screen loads; a handler added later gets
            // no confirm entry.
            if (Accepted != null)
            {
                MenuEntryIconWithText confirmButton = new MenuEntryIconWithText(content.Load<Texture2D>("Menu/function_icon"), content.Load<Texture2D>("Menu/selection_Highlight"), string.Empty, messageFont, new Vector2(0, 155));
                confirmButton.TextOnlyIfSelected = true;
                confirmButton.FontScale = 0.5F;
                confirmButton.SelectedColor = Color.White;

                confirmButton.Selected += okEntry_Selected;
                MenuEntries.Add(confirmButton);
            }
        }
        // When the user selects ok, we accept the choices
        private void okEntry_Selected(object sender, PlayerIndexEventArgs e)
        {
            // Raising Accepted here relies on LoadContent creating the confirm entry only when
            // Accepted had a handler.
            ExitScreen();
            Accepted(sender, e);
        }
        /// <summary>
        /// Event handler for when the cancel entry is selected.
        /// </summary>
        private void cancelEntry_Selected(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
            if (Cancelled != null)
            {
                Cancelled(sender, e);
            }
        }

        #region Draw


        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            // Example: an 800x480 viewport and a 200x40 message give a text position of (300,220),
            // and the 48-pixel border makes the panel (252,172,296,136).
            Vector2 viewportSize = new Vector2(viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);
            Vector2 textSize = messageFont.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The background includes a border somewhat larger than the text itself.
            Rectangle background = new Rectangle((int)textPosition.X - 48, (int)textPosition.Y - 48, (int)textSize.X + 96, (int)textSize.Y + 96);

            // Fade the popup alpha during transitions.
            Color color = new Color(255, 255, 255, (int)TransitionAlpha);

            spriteBatch.Begin();

            // Draw the background rectangle.
            spriteBatch.ScaledDraw(gradientTexture, background, color);

            // Draw the message box text.
            spriteBatch.ScaledDrawString(messageFont, message, textPosition, color);

            spriteBatch.End();
            // MenuScreen.Draw begins and ends its own batch, so it is called after End, and the
            // entries appear over the panel.
            base.Draw(gameTime);
        }


        #endregion
    }
}
