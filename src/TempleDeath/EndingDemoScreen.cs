/*
 * Extends the ending screen for the demo. After a two-second wait it pushes a buy-game menu once,
 * and it exits once Status is set to BuyVersion or DoNotBuy through the public setter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformanceBase;

namespace TempleDeath
{
	#region EndingDemoScreen

		public class EndingDemoScreen : EndingScreen
		{
			#region Variables

			private EndingDemoScreenStates	status;
			bool							eventSent;
			Base.TimerClock					waiting;

			#endregion Variables

			#region Constructor and Initializers

			public EndingDemoScreen(EGamerLevel a_gamerLevel, Hero a_hero)
					: base(a_gamerLevel, a_hero)
			{
				status			= EndingDemoScreenStates.Neutral;
				// The timer counts the milliseconds that Update passes in, so the menu appears
				// about 2000 ms after updates begin.
				waiting			= new Base.TimerClock(2000);
			}

			#endregion Constructor and Initializers

			#region Update and Draw

			public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
			{
				base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

				if (status == EndingDemoScreenStates.BuyVersion)
					ExitScreen();

				else if (status == EndingDemoScreenStates.DoNotBuy)
					ExitScreen();

				// eventSent latches after the first push, which stops the timer and keeps a second
				// BuyGameMN from being added.
				if (eventSent == false)
				{
					waiting.UpdateClock((int)gameTime.ElapsedGameTime.TotalMilliseconds);
					if (waiting.CheckEnded() == true)
					{
						eventSent		= true;
						IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 100, 555, new Vector2(64f, 86.4f));
						GameScreen screen = new BuyGameMN(this, layouter);
						ScreenManager.AddScreen(screen, ControllingPlayer);
					}
				}
			}

			#endregion Update and Draw

			#region Public Fields and Properties

			public EndingDemoScreenStates Status
			{
				get { return status; }
				set { status = value; }
			}

				#endregion Public Fields and Properties
		}

	#endregion EndingDemoScreen
}
