/*
 * Builds a scrolling panel that lists the stored exceptions as rows of text columns: id,
 * high-level message, internal message, stack trace and date. The list is a snapshot copied from
 * ExceptionHandler when the panel is constructed, so exceptions recorded later appear only in a
 * new panel. AdaptString wraps long texts to fit fixed column widths. Each row's height grows with
 * its most-wrapped column.
 */
using System;
using System.Collections.Generic;

using Controls;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace Base
{
    public class ExceptionInfosPanel : ScrollingPanelControl
    {
        Control                 m_exceptionsControl;
        SpriteFont              m_titleFont;
        SpriteFont              m_textFont;
        SpriteFont              m_normalFont;

        float                   m_fontScale;
        ContentManager          m_contentManager;

        /// <summary>
        /// Column widths in pixels; they set both the x position of each column and the wrap width
        /// passed to AdaptString.
        /// </summary>
        private int m_idLength = 35;
        private int m_messageLength = 250;
        private int m_internalMessageLength = 300;
        private int m_stackTraceMessageLength = 550;
        private int m_dateTimeLength = 100;

        public ExceptionInfosPanel( GraphicsDevice a_graphicsDevice, ContentManager content, SpriteFont a_font, float a_fontScale )
            : base( a_graphicsDevice )
        {
            // The same font is used for the title, the header and the rows.
            m_titleFont = a_font;
            m_textFont = a_font;
            m_normalFont = a_font;
            m_fontScale = a_fontScale;
            m_contentManager = content;

            CreateControl();
        }

        private void CreateControl()
        {
            string iTitle = "Exceptions:";
            TextControl iText = new TextControl( iTitle, m_textFont, Color.White, new Vector2( 350f, 10f ), m_fontScale );
            AddChild( iText );

            AddChild( CreateHeaderControl() );

            PanelControl iExceptionsPanel = new PanelControl();

            List<ExceptionDesc> iExceptionDescs = ExceptionHandler.CopyExceptionDescs();

            // Rows begin at y 75, below the title at 10 and the header at 50.
            int iCurrentId = 0;
            int iPositionX = 10;
            int iLineHeight = 75;
            foreach ( ExceptionDesc iExceptionDesc in iExceptionDescs )
            {
                iCurrentId++;

                // Columns are placed left to right at x 10, 45, 295, 595 and 1145, each start
                // being the previous one plus its width.
                iPositionX = 10;
                // Minimum row height of one text line; AdaptString raises it to the tallest
                // wrapped column.
                int iRowHeight = 20;

                PanelControl iLine = new PanelControl();

                TextControl iIdText = new TextControl();
                iIdText.Text = AdaptString( iCurrentId.ToString(), m_idLength, ref iRowHeight );
                iIdText.Font = m_normalFont;
                iIdText.Color = Color.White;
                iIdText.Position = new Vector2( iPositionX, iLineHeight );
                iIdText.FontScale = m_fontScale;
                iLine.AddChild( iIdText );
                iPositionX += m_idLength;

                TextControl iHighLevelMessageText = new TextControl();
                iHighLevelMessageText.Text = AdaptString( iExceptionDesc.HighLevelMessage, m_messageLength, ref iRowHeight );
                iHighLevelMessageText.Font = m_normalFont;
                iHighLevelMessageText.Color = Color.YellowGreen;
                iHighLevelMessageText.Position = new Vector2( iPositionX, iLineHeight );
                iHighLevelMessageText.FontScale = m_fontScale;
                iLine.AddChild( iHighLevelMessageText );
                iPositionX += m_messageLength;

                TextControl iInternalMessageText = new TextControl();
                iInternalMessageText.Text = AdaptString( iExceptionDesc.InternalMessage, m_internalMessageLength, ref iRowHeight );
                iInternalMessageText.Font = m_normalFont;
                iInternalMessageText.Color = Color.White;
                iInternalMessageText.Position = new Vector2( iPositionX, iLineHeight );
                iInternalMessageText.FontScale = m_fontScale;
                iLine.AddChild( iInternalMessageText );
                iPositionX += m_internalMessageLength;

                TextControl iStackTrace = new TextControl();
                iStackTrace.Text = AdaptString( iExceptionDesc.StackTrace, m_stackTraceMessageLength, ref iRowHeight );
                iStackTrace.Font = m_normalFont;
                iStackTrace.Color = Color.YellowGreen;
                iStackTrace.Position = new Vector2( iPositionX, iLineHeight );
                iStackTrace.FontScale = m_fontScale;
                iLine.AddChild( iStackTrace );
                iPositionX += m_stackTraceMessageLength;

                TextControl iDateMessageText = new TextControl();
                // The date is not wrapped and does not affect the row height.
                iDateMessageText.Text = iExceptionDesc.MyDateTime.ToString();
                iDateMessageText.Font = m_normalFont;
                iDateMessageText.Color = Color.White;
                iDateMessageText.Position = new Vector2( iPositionX, iLineHeight );
                iDateMessageText.FontScale = m_fontScale;
                iLine.AddChild( iDateMessageText );

                iExceptionsPanel.AddChild( iLine );

                // The next row starts below this row's tallest column plus 30 pixels; a stack
                // trace wrapped to 5 lines gives 100 + 30 = 130.
                iLineHeight += iRowHeight + 30;
            }

            // Replaces any earlier list panel so only one is attached.
            if ( m_exceptionsControl != null )
            {
                RemoveChild( m_exceptionsControl );
            }
            m_exceptionsControl = iExceptionsPanel;
            AddChild( m_exceptionsControl );
        }

        protected string AdaptString( string a_str, int a_allowedPixels, ref int a_lineHeightPixels )
        {
            // The accented character is swapped for a plain one. The length does not change, so
            // the break positions computed from a_str still fit iStr.
            string iStr = a_str.Replace( 'à', 'a' );

            //Each char has 7 px as Witdh.
            int iCharactersNumberPerLine = a_allowedPixels / 7; 

            int iStrLength = a_str.Length;

            // A fixed 7 pixels per character is assumed; a_allowedPixels below 7 makes the
            // per-line count zero and this division throws.
            int iLinesToAdd = iStrLength / iCharactersNumberPerLine + 1;

            for ( int i = 0; i < iLinesToAdd - 1; i++ )
            {
                // Breaks are inserted from the end backwards, so breaks already added do not shift
                // the earlier positions. Take 80 characters with 250 pixels: that is 35 per line
                // and 3 lines, with breaks at 70 and then 35, leaving lines of 35, 35 and 10. A
                // length that is an exact multiple, such as 70, gets its first break at the very
                // end.
                iStr = iStr.Insert( iStrLength - iStrLength % iCharactersNumberPerLine - i * iCharactersNumberPerLine, "\n" );
            }

            // 20 pixels per line, so the 3-line example needs 60.
            int iLineHigth = iLinesToAdd * 20;

            // Only raises the running row height, never lowers it.
            a_lineHeightPixels = iLineHigth > a_lineHeightPixels ? iLineHigth : a_lineHeightPixels;

            return iStr;
        }

        protected Control CreateHeaderControl()
        {
            PanelControl iHeaderControl = new PanelControl();

            // Header labels sit at y 50, 10 pixels right of their columns: at x 20, 55, 305, 605 and 1155.
            float iPositionX = 20f;
            int iLineHeight = 50;

            iHeaderControl.AddChild( new TextControl( "Id:", m_normalFont, Color.YellowGreen, new Vector2( iPositionX, iLineHeight ), m_fontScale ) );
            iPositionX += m_idLength;

            iHeaderControl.AddChild( new TextControl( "Short message:", m_normalFont, Color.White, new Vector2( iPositionX, iLineHeight ), m_fontScale ) );
            iPositionX += m_messageLength;

            iHeaderControl.AddChild( new TextControl( "Message:", m_normalFont, Color.YellowGreen, new Vector2( iPositionX, iLineHeight ), m_fontScale ) );
            iPositionX += m_internalMessageLength;

            iHeaderControl.AddChild( new TextControl( "Stack trace:", m_normalFont, Color.White, new Vector2( iPositionX, iLineHeight ), m_fontScale ) );
            iPositionX += m_stackTraceMessageLength;

            iHeaderControl.AddChild( new TextControl( "Date:", m_normalFont, Color.White, new Vector2( iPositionX, iLineHeight ), m_fontScale ) );

            return iHeaderControl;
        }
    }
}
