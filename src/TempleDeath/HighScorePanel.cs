/*
 * Builds a scrolling panel that lists the high scores of one difficulty, best first, as rows of
 * text columns: rank, gamertag, hits, time and date. The local scores, or in OnlineScores mode the
 * online ones, are a snapshot copied from Storage when the panel is constructed. Rows start at
 * a_titleHeight of the screen height, below the screen's title picture.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Controls;
using Highscores2;

namespace TempleDeath
{
    public class HighScorePanel : ScrollingPanelControl
    {
        /// <summary>
        /// Column widths in pixels; they set the x position of each column.
        /// </summary>
        private int m_rankLength = 80;
        private int m_gamertagLength = 350;
        private int m_scoreLength = 150;
        private int m_durationLength = 200;

        public HighScorePanel(GraphicsDevice a_graphicsDevice, ContentManager a_content, SpriteFont a_font, PlayerIndex a_playerIndex, EGamerLevel a_gamerLevel, EDifficultyMenuScreen a_scoreMode, float a_titleHeight)
            : base(a_graphicsDevice)
        {
            List<Highscore> iHighscores = a_scoreMode == EDifficultyMenuScreen.OnlineScores
                ? Storage.Instance.GetOnlineHighscores(a_gamerLevel.ToString())
                : Storage.Instance.GetLocalHighscores(a_gamerLevel.ToString());

            int iCurrentRank = 0;
            float iLineHeight = a_graphicsDevice.Viewport.Height * a_titleHeight;
            foreach (Highscore iHighscore in iHighscores)
            {
                iCurrentRank++;
                float iPositionX = 60f;

                PanelControl iLine = new PanelControl();

                iLine.AddChild(new TextControl(iCurrentRank.ToString(), a_font, Color.YellowGreen, new Vector2(iPositionX, iLineHeight), 1f));
                iPositionX += m_rankLength;

                iLine.AddChild(new TextControl(iHighscore.Gamertag, a_font, Color.White, new Vector2(iPositionX, iLineHeight), 1f));
                iPositionX += m_gamertagLength;

                // Score and Duration are stored negated (Storage.CompareBestFirst): -hits and -seconds.
                iLine.AddChild(new TextControl((-iHighscore.Score).ToString(), a_font, Color.YellowGreen, new Vector2(iPositionX, iLineHeight), 1f));
                iPositionX += m_scoreLength;

                iLine.AddChild(new TextControl(TimeSpan.FromSeconds(-iHighscore.Duration).ToString(), a_font, Color.White, new Vector2(iPositionX, iLineHeight), 1f));
                iPositionX += m_durationLength;

                iLine.AddChild(new TextControl(iHighscore.Date.ToString(), a_font, Color.YellowGreen, new Vector2(iPositionX, iLineHeight), 1f));

                AddChild(iLine);

                iLineHeight += a_font.LineSpacing;
            }
        }
    }
}
