/*
 * Screen that shows the exception list over a full-screen background and closes on the menu cancel
 * input.
 */
using Controls;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Screen listing the stored exceptions.
    /// </summary>
    public class ExceptionInfosScreen : SingleControlScreen
    {
        private Texture2D   m_backgroundTexture;
        private float       m_fontScale;

        public ExceptionInfosScreen( float a_fontScale )
        {
            m_fontScale = a_fontScale;
        }

        public override void LoadContent()
        {
            ContentManager iContent = ScreenManager.Game.Content;
            m_backgroundTexture = iContent.Load<Texture2D>( "background" );

            // The panel copies the stored exceptions here, so the list reflects the moment the
            // screen loads.
            RootControl = new ExceptionInfosPanel( ScreenManager.GraphicsDevice, ScreenManager.Game.Content, ScreenManager.Font, m_fontScale );

            base.LoadContent();
        }

        public override void HandleInput( InputState input )
        {
            base.HandleInput( input );

            PlayerIndex iPlayerIndex;
            // On cancel, the confirm sound plays before the screen closes.
            if ( input.IsMenuCancel( null, out iPlayerIndex ) )
            {
                BaseAudio.Instance.PlaySoundEffect( Enums.MenuSoundEffects.Confirm );
                ExitScreen();
            }
        }

        public override void Draw( GameTime gameTime )
        {
            SmartSpriteBatch iSpriteBatch = ScreenManager.SpriteBatch;
            Viewport iViewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle iFullscreen = new Rectangle( 0, 0, iViewport.Width, iViewport.Height );
            byte iFade = TransitionAlpha;
            // A grey equal in every channel to TransitionAlpha: 255 draws the background
            // unchanged, and lower values darken it.
            Color iColor = new Color( (int)iFade, (int)iFade, (int)iFade );

            iSpriteBatch.Begin( SpriteSortMode.Deferred, BlendState.AlphaBlend );
            iSpriteBatch.Draw( m_backgroundTexture, iFullscreen, iColor );
            iSpriteBatch.End();

            // The background is drawn first, so the panel drawn by the base class appears on top.
            base.Draw( gameTime );
        }
    }
}
