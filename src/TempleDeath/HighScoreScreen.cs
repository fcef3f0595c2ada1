/*
 * Shows a high score table for one player and score mode, with a background and a title image for
 * the player's gamer level layered around a HighScorePanel root control. In online mode the screen
 * subscribes to a storage event when constructed and unsubscribes on unload. Each event arms a
 * 30-second countdown that Update runs down before rebuilding the panel. A menu cancel closes the
 * screen.
 */
namespace TempleDeath
{
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Content;
	using Microsoft.Xna.Framework.Graphics;
	using Base;
	using Highscores2;

	public class HighScoreScreen : SingleControlScreen
	{
		EGamerLevel gamerLevel;
		PlayerIndex playerIndex;
		EDifficultyMenuScreen scoreMode;
		Texture2D background;
		Texture2D titles;
		/// <summary>
		/// Milliseconds left before the panel is rebuilt; a negative value means no refresh is
		/// pending.
		/// </summary>
		double timeLeft;

		static string[] imageNames = { "Textures/HighScoreTable_AdventurerTitle", "Textures/HighScoreTable_HeroTitle", "Textures/HighScoreTable_PlatinumTitle" };

		public HighScoreScreen(PlayerIndex playerIndex, EGamerLevel gamerLevel, EDifficultyMenuScreen scoreMode)
		{
			this.playerIndex = playerIndex;
			this.gamerLevel = gamerLevel;
			this.scoreMode = scoreMode;
			this.timeLeft = 0;

			if (this.scoreMode == EDifficultyMenuScreen.OnlineScores)
			{
				// Subscribe to the server asking for an update
				Storage.Instance.NewOnlineHighscoreFound += new HighscoreEventHandler(NewOnlineHighscoreFound);
			}
		}

		public void NewOnlineHighscoreFound(object sender, System.EventArgs e)
		{
			// A countdown is armed only when none is running, so repeated events within the 30
			// seconds do not keep pushing the refresh back.
			if (this.timeLeft <= 0)
				this.timeLeft = 30000; // Wait for 30 seconds before refreshing the high scores screen
		}

		public void RefreshHighscores()
		{
			float titleHeight = 0.6f;

			this.RootControl = new HighScorePanel(this.ScreenManager.GraphicsDevice, this.ScreenManager.Game.Content, this.ScreenManager.Font, this.playerIndex, this.gamerLevel, this.scoreMode, titleHeight);
		}

		public override void LoadContent()
		{
			ContentManager c = this.ScreenManager.Game.Content;
			// The gamer level's integer value indexes imageNames, so its values must map to 0 to 2
			// in that order.
			this.titles = c.Load<Texture2D>(imageNames[(int)this.gamerLevel]);
			this.background = c.Load<Texture2D>("Textures/HighScoreTable_Background");

			RefreshHighscores();

			base.LoadContent();
		}

		public override void UnloadContent()
		{
			if (this.scoreMode == EDifficultyMenuScreen.OnlineScores)
			{
				// Unsubscribe from the server asking for an update
				Storage.Instance.NewOnlineHighscoreFound -= new HighscoreEventHandler(NewOnlineHighscoreFound);
			}
		}

		public override void HandleInput(InputState input)
		{
			base.HandleInput(input);

			PlayerIndex pi;

			if (input.IsMenuCancel(this.ControllingPlayer, out pi))
			{
				this.ExitScreen();
			}
		}

		public override void Draw(GameTime gameTime)
		{
			SmartSpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
			Viewport view = this.ScreenManager.GraphicsDevice.Viewport;
			Rectangle fullscreen = new Rectangle(0, 0, view.Width, view.Height);
			byte fade = TransitionAlpha;
			// Equal channels from TransitionAlpha give a grey tint, so both textures darken toward
			// black while the screen transitions.
			Color color = new Color(fade, fade, fade);

			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
			spriteBatch.Draw(background, fullscreen, color);
			spriteBatch.End();

			// The background is drawn before the base draw and the titles after it, so the titles
			// sit on top of the panel.
			base.Draw(gameTime);

			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
			spriteBatch.Draw(titles, fullscreen, color);
			spriteBatch.End();
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

			if (this.timeLeft < 0) 
				return;

			// With 16 ms frames, 30000 drops below zero on frame 1876; the panel is rebuilt once,
			// and the early return then keeps the timer idle.
			this.timeLeft -= gameTime.ElapsedGameTime.TotalMilliseconds;
			if (this.timeLeft < 0)
			{
				this.RefreshHighscores();
			}
		}
	}
}
