/*
 * Keeps a stack of GameScreen objects, the last added being topmost, and drives them each frame.
 * Update walks a copy of the stack from top to bottom, gives input only to the first screen that
 * is transitioning on or active, and tells lower screens when a non-popup covers them; Draw paints
 * non-hidden screens from bottom to top. Screens get content on add after initialization, or
 * during LoadContent otherwise, and lose it on removal. The first Draw shows a splash image and
 * blocks. Static fields gather network events and debug flags for optional overlays, and the stack
 * can be saved to and rebuilt from isolated storage.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Highscores2;
#endregion

namespace Base
{
    /// <summary>
    /// The screen manager is a component which manages one or more GameScreen
    /// instances. It maintains a stack of screens, calls their Update and Draw
    /// methods at the appropriate times, and automatically routes input to the
    /// topmost active screen.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
		#region Fields

        /// <summary>
        /// Checked at the start of DrawNetworkDebugInfos; when false that overlay draws nothing and
        /// makes no sprite batch calls.
        /// </summary>
        public static bool ms_drawNetworkDebugInfos = false;
		/// <summary>
		/// Gamertags of the current session's local and remote gamers, rebuilt by RefreshGamerList
		/// on join, leave and establishment events, emptied on disconnect, and printed
		/// comma-separated by the network overlay.
		/// </summary>
		private static List<string> ms_participantList = new List<string>();

		/// <summary>
		/// Master switch for the bank overlay: DrawBankDebugInfos draws only when both this and
		/// ms_drawBankDebugInfos are true.
		/// </summary>
		public static bool ms_drawDebug = false;

		public static bool ms_drawBankDebugInfos = false;

		/// <summary>
		/// These timestamps start at the class's static initialization time; the bank overlay
		/// prints ms_lastCreationStartDate with its milliseconds appended.
		/// </summary>
		public static DateTime ms_lastLoadingStartDate = DateTime.Now;
		public static DateTime ms_lastLoadingEndDate = DateTime.Now;
		public static DateTime ms_lastUnloadingStartDate = DateTime.Now;
		public static DateTime ms_lastUnloadingEndDate = DateTime.Now;
		public static DateTime ms_lastCreationStartDate = DateTime.Now;
		public static DateTime ms_lastCreationEndDate = DateTime.Now;

		public static int ms_lastBank10 = 0;
		public static int ms_lastBank15 = 0;
		public static int ms_lastBankPU = 0;
		public static int ms_lastBankTU = 0;

        // GameScreen list
        protected List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// Scratch copy of screens, refilled at the start of every Update and consumed from its
        /// end, so screens added or removed during an update do not disturb the loop.
        /// </summary>
        private List<GameScreen> screensToUpdate = new List<GameScreen>();

        // InputState
        protected InputState input;

        //SpriteBatch
        private SmartSpriteBatch spriteBatch;

        //SpriteFont
        private SpriteFont font;

        //Blank Texture
        private Texture2D blankTexture;

        //Content Manager
        protected ContentManager content;

        //Is Initialized bool
        bool isInitialized;

        /// <summary>
        /// True until the first Draw, which shows the splash, waits, and then clears this so the
        /// splash never repeats.
        /// </summary>
        bool m_splashScreenPending = true;

        //Debug Trace Bool
        bool traceEnabled;

        /// <summary>
        /// Reused by FadeBackBufferToBlack so no Rectangle or Color is built per call; the position
        /// stays at zero and only the size and alpha change.
        /// </summary>
        Rectangle backgroundDimensions = Rectangle.Empty;
        /// <summary>
        /// Transparent has zero red, green and blue, so setting only the alpha yields black at that
        /// opacity.
        /// </summary>
        Color backgroundColor = Color.Transparent;

		public GameWindow m_gameWindow;

        #endregion Fields

        #region Network Fields

        /// <summary>
        /// DateTime.MinValue means the event has not happened since the manager was built; the
        /// network overlay then prints the label without a time.
        /// </summary>
        private static DateTime ms_LastTimeConnected = DateTime.MinValue;
        private static DateTime ms_LastTimeDisconnected = DateTime.MinValue;
        private static DateTime ms_LastTimeNewOnlineHighScore = DateTime.MinValue;

        private static string ms_LastHostName = string.Empty;

		/// <summary>
		/// Created on the first Update that needs it and then shared by every later Update call.
		/// </summary>
		private static ExceptionHandler.CATCH ms_exceptionCatch;

        #endregion Network Fields

        #region Properties

        /// <summary>
        /// The gamer services of the game's player: Gamer is the gamer signed in on pad One or,
        /// when nobody is, that pad's local player.
        /// </summary>
        public static class GamerServices
        {
            public static SignedInGamer Gamer
            {
                get { return Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[PlayerIndex.One] ?? new SignedInGamer(PlayerIndex.One, "Computer"); }
            }
        }

        /// <summary>
        /// The base <see cref="Content"/>.
        /// </summary>
        public ContentManager Content
        {
            get { return content ; }
        }

		public GameWindow CurrentGameWindow
		{
			get { return m_gameWindow; }
		}

        /// <summary>
        /// Gets the spriteBatch.
        /// </summary>
        public SmartSpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tracing is enabled.
        /// </summary>
        public bool TraceEnabled
        {
            get { return traceEnabled; }
            set { traceEnabled = value; }
        }

        #endregion Properties

        #region Initialization

        /// <summary>
        /// Constructs a new screen manager component.
        /// </summary>
        public ScreenManager(Game game)
            : base(game)
        {
            content = game.Content;
            input = CreateInputState();
            input.Update();

            // These fields are static, so a newly built manager resets the network record left by
            // any earlier instance.
            ms_LastTimeConnected = DateTime.MinValue;
            ms_LastTimeDisconnected = DateTime.MinValue;
            ms_LastTimeNewOnlineHighScore = DateTime.MinValue;
            ms_LastHostName = string.Empty;

			m_gameWindow = game.Window;
        }


        /// <summary>
        /// Initializes the screen manager component.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Set after base.Initialize, which for a DrawableGameComponent runs LoadContent;
            // screens added before this point get content from the LoadContent loop, and screens
            // added later load their own in AddScreen.
            isInitialized = true;
        }

        #endregion Initialization

        #region Methods
        public virtual InputState CreateInputState()
        {
            return new InputState();
        }

        /// <summary>
        /// Runs during the first Draw right after the splash is presented, so it blocks the game
        /// thread for 2400 ms with the splash on screen; subclasses may override it.
        /// </summary>
        public virtual void SplashScreenSleep()
        {
            Thread.Sleep(2400);
        }

        /// <summary>
        /// Hook run once, after the splash wait and before the first screen is drawn; empty by
        /// default.
        /// </summary>
        public virtual void ForceResourcesToLoad()
        {

        }

        /// <summary>
        /// Printed by the network overlay; returns true unless a subclass overrides it.
        /// </summary>
        public virtual bool NetworkSessionCreationIsAllowed()
        {
            return true;
        }

        /// <summary>
        /// Draws the SplashScreen asset stretched over the whole viewport and calls Present itself,
        /// so the image is visible while SplashScreenSleep blocks, before the frame would normally
        /// be presented.
        /// </summary>
        public void DisplaySplashScreen()
        {
            //Begin Sprite Batch Drawing 
            Texture2D textureSplashScreen = content.Load<Texture2D>("SplashScreen");

            Viewport viewport = GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            SpriteBatch.Begin();
            SpriteBatch.Draw(textureSplashScreen, fullscreen, Color.White);
            //End Sprite Batch Drawing
            SpriteBatch.End();

            GraphicsDevice.Present();
        }

        /// <summary>
        /// Load your graphics content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create sprite batch
            spriteBatch = new SmartSpriteBatch(GraphicsDevice);

            // Load content belonging to the screen manager.
            font = content.Load<SpriteFont>("Arial_Medium");

            blankTexture = content.Load<Texture2D>("blank");

            // Screens added before the component loaded content were not given content by
            // AddScreen, so they receive it here in stack order.
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Unload your graphics content.
        /// </summary>
        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        /// <summary>
        /// Allows each screen to run logic.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Read the keyboard and gamepad.
            input.Update();

            // Make a copy of the master screen list, to avoid confusion if
            // the process of updating one screen adds or removes others.
            screensToUpdate.Clear();

            foreach (GameScreen screen in screens)
            {
                screensToUpdate.Add(screen);
            }

            // An inactive game window counts as another screen having focus, so no screen receives
            // input during that frame.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            // Loop as long as there are screens waiting to be updated.
            while (screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                // Taking from the end processes the topmost screen first, which is the order the
                // focus and covering flags depend on.
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // Update the screen.
                ExceptionHandler.TRY tryUpdate = new ExceptionHandler.TRY(delegate()
                {
                    screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                });

                if (ms_exceptionCatch == null)
                    ms_exceptionCatch = new ExceptionHandler.CATCH(ManageCatch);

                // The update is passed to ExceptionHandler.TRY_CATCH together with ManageCatch,
                // whose body is empty, and the label ScreenManager.Update.
                ExceptionHandler.TRY_CATCH(tryUpdate, ms_exceptionCatch, "ScreenManager.Update");

                // Example with stack [Gameplay, PausePopup], both active and the window focused:
                // PausePopup comes first, gets HandleInput and sets otherScreenHasFocus; being a
                // popup it leaves coveredByOtherScreen false, so Gameplay then updates with focus
                // taken but not covered. Screens transitioning off or hidden neither take input
                // nor cover others.
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // If this is the first active screen we came across,
                    // give it a chance to handle input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        otherScreenHasFocus = true;
                    }

                    // If this is an active non-popup, inform any subsequent
                    // screens that they are covered by it.
                    if (!screen.IsPopup)
                    {
                        coveredByOtherScreen = true;
                    }
                }
            }

            if (traceEnabled)
            {
                TraceScreens();
            }
        }

        /// <summary>
        /// Collects the names of all the screens, for debugging.
        /// </summary>
        void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (GameScreen screen in screens)
            {
                screenNames.Add(screen.GetType().Name);
            }
        }

        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Runs only on the first Draw: the splash, the wait and ForceResourcesToLoad all
            // happen before any screen is drawn.
            if (m_splashScreenPending)
            {
                DisplaySplashScreen();
                SplashScreenSleep();
                ForceResourcesToLoad();
                m_splashScreenPending = false;
            }

            // Bottom-to-top order makes the topmost screen paint last, over the others; Hidden
            // screens are skipped, but every other state, including transitions, is drawn.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameTime);
            }

			// Both overlays draw after every screen so their text stays on top; each returns at
			// once when its flags are off.
			DrawNetworkDebugInfos();
			DrawBankDebugInfos();
        }

        public void DrawBankDebugInfos()
        {
            if (!ms_drawDebug)
                return;

            if (!ms_drawBankDebugInfos)
                return;

			spriteBatch.Begin();

			// Fixed pixel coordinates, not scaled to the viewport; text is drawn at half the font
			// size and each line moves down 30 pixels.
			float x = 30.0f;
			float y = 370.0f;
			float yInc = 30.0f;

			Vector2 v = new Vector2(x, y);

			spriteBatch.DrawString(Font, "Time now :" + DateTime.Now.ToString(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
			v.Y += yInc;
			spriteBatch.DrawString(Font, "Last Creation time :" + ms_lastCreationStartDate.ToString() + ":" + ms_lastCreationStartDate.Millisecond.ToString(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);

			spriteBatch.End();
        }

        public void DrawNetworkDebugInfos()
        {
            if (!ms_drawNetworkDebugInfos)
                return;

			spriteBatch.Begin();

            float x = 100.0f;
            float y = 50.0f;
            float yInc = 30.0f;

            Vector2 v = new Vector2(x, y);

            bool hasNetworkInstance = (Network.Instance != null);
            spriteBatch.DrawString(Font, "--NetworkInfos-- Network instance NOT NULL : " + hasNetworkInstance.ToString(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;

            string s = "Connection : ";
            if (ms_LastTimeConnected != DateTime.MinValue)
                s += ms_LastTimeConnected.ToString();
            spriteBatch.DrawString(Font, s, v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;
            s = "Disconnection : ";
            if (ms_LastTimeDisconnected != DateTime.MinValue)
                s += ms_LastTimeDisconnected.ToString();
            spriteBatch.DrawString(Font, s, v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;
            s = "New high score : ";
            if (ms_LastTimeNewOnlineHighScore != DateTime.MinValue)
                s += ms_LastTimeNewOnlineHighScore.ToString();
            spriteBatch.DrawString(Font, s, v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;
            spriteBatch.DrawString(Font, "Hosting-> " + ms_LastHostName, v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;

            // Every gamertag is followed by a comma and a space, so players A and B print as "A,
            // B, ".
            string participantNames = string.Empty;

            foreach (string participant in ms_participantList)
                participantNames += participant + ", ";

            spriteBatch.DrawString(Font, "Session participants->" + participantNames, v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
            v.Y += yInc;

			spriteBatch.DrawString(Font, "Time now :" + DateTime.Now.ToString(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
			v.Y += yInc;

			spriteBatch.DrawString(Font, "Network session creation allowed ? :" + NetworkSessionCreationIsAllowed(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);
			v.Y += yInc;

            spriteBatch.DrawString(Font, "Exceptions number :" + ExceptionHandler.GetExceptionsNumber(), v, Color.AntiqueWhite, 0.0f, Vector2.Zero, 0.5f, SpriteEffects.None, 0.5f);

			spriteBatch.End();
        }

        /// <summary>
        /// Adds a new screen to the screen manager.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            // Owner and controlling player are set before any content loads, so they are already
            // in place when LoadContent runs; IsExiting is cleared on every add.
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            screens.Add(screen);

            // Before initialization the screen only joins the list and gets its content later from
            // this component's LoadContent.
            if (isInitialized)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Removes a screen from the screen manager. You should normally
        /// use GameScreen.ExitScreen instead of calling this directly, so
        /// the screen can gradually transition off rather than just being
        /// instantly removed.
        /// </summary>
        public void RemoveScreen(GameScreen screen)
        {
            // If we have a graphics device, tell the screen to unload content.
            if (isInitialized)
            {
                // Content is unloaded only once the component has been initialized, matching the
                // condition in AddScreen.
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Removing from the working copy too keeps an Update in progress from updating a
            // screen that another screen removed earlier in the same frame.
            screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// Expose an array holding all the screens.  We return a copy rather
        /// than the real master list, because screens should only ever be added
        /// or removed using the AddScreen and RemoveScreen methods.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public int GetLastScreensIndex()
        {
            // Index of the topmost screen, or -1 when the stack is empty; the array copy has the
            // same length as screens.
            return (screens.ToArray().Length -1);
        }

        /// <summary>
        /// Helper draws a translucent black fullscreen sprite, used for fading
        /// screens in and out, and for darkening the background behind popups.
        /// </summary>
        public void FadeBackBufferToBlack(int alpha)
        {
            // The viewport is read on every call, so the fade always covers its current width and
            // height from the top-left corner.
            Viewport viewport = GraphicsDevice.Viewport;

			backgroundDimensions.Width = viewport.Width;
			backgroundDimensions.Height = viewport.Height;

			// The int is cast to a byte, so alpha is expected from 0 to 255: 0 draws nothing
			// visible and 255 paints solid black, while larger values wrap, such as 256 becoming
			// 0.
			backgroundColor.A = (byte)alpha;

            spriteBatch.Begin();
            spriteBatch.Draw(blankTexture, backgroundDimensions, backgroundColor);
            spriteBatch.End();
        }

        /// <summary>
        /// Serialize application state (game states, menu states, options).
        /// The state is stored into the State directory.
        /// </summary>
        public void SerializeState()
        {
            // Writes File.dat with the assembly-qualified type name of each serializable screen in
            // stack order, then one File{n}.dat per serializable screen numbered from 0. Example:
            // stack [Menu (not serializable), Gameplay, Options] gives two names in File.dat,
            // Gameplay's data in File0.dat and Options' data in File1.dat.
            using (IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
                //Check if our directory exists
                if (isoFile.DirectoryExists("State"))
                {
                    // Deleting the existing files first means no File{n}.dat from an earlier save
                    // with more screens stays behind.
                    this.ClearStateFile(isoFile);
                }
                else //if not create directory
                {
                    isoFile.CreateDirectory("State");
                }

                using (IsolatedStorageFileStream stream = isoFile.CreateFile(@"State\File.dat"))
                {
                    BinaryWriter writer = new BinaryWriter(stream);
                    try
                    {
                        foreach (GameScreen screen in screens)
                        {
                            if (screen.IsSerializable)
                            {
                                writer.Write(screen.GetType().AssemblyQualifiedName);
                            }
                        }
                    }
                    finally
                    {
                        // Closing the writer also closes the stream, so File.dat is complete
                        // before the per-screen files are written.
                        writer.Close();
                    }
                }

                //Create a file for every scene and write the corresponding string in the file containing the list of the scenes that have been serialized
                int fileIndex = 0;
                foreach (GameScreen screen in screens)
                {
                    if (screen.IsSerializable)
                    {
                        // fileIndex counts only serializable screens, so the numbers stay
                        // consecutive even when non-serializable screens sit between them.
                        string fileName = string.Format(@"State\File{0}.dat", fileIndex);
                        IsolatedStorageFileStream str = isoFile.CreateFile(fileName);
                        try
                        {
                            screen.Serialize(str);
                        } 
                        finally 
                        {
                            if(str!=null)
                                str.Close();
                        }
                        fileIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds one gameplay screen from isolated storage and returns whether it did. It reads
        /// only the first type name in File.dat, creates that type, adds it for PlayerIndex.One and
        /// starts its active cheats. Then every existing file from File0.dat to File9.dat, in
        /// order, goes to that same screen's Deserialize. It returns false when the State directory
        /// or File.dat is missing or the type name does not resolve.
        /// </summary>
        public bool DeserializeState()
        {
            bool deserialized = false;
            ExceptionHandler.TRY_BOOL tryBool = null;
            ExceptionHandler.CATCH ec = null;

            using (IsolatedStorageFile isoFile = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (isoFile.DirectoryExists("State"))
                {
                    if (tryBool == null)
                        tryBool = new ExceptionHandler.TRY_BOOL(delegate()
                        {
                            if (isoFile.FileExists(@"State\File.dat"))
                            {
                                using (IsolatedStorageFileStream stream = isoFile.OpenFile(@"State\File.dat", FileMode.Open, FileAccess.Read))
                                {
                                    BinaryReader reader = new BinaryReader(stream);
                                    string typeString = reader.ReadString();

                                    Type screenType = Type.GetType(typeString);

                                    // An unresolvable name, such as a renamed type or an
                                    // unloadable assembly, returns false without adding any
                                    // screen.
                                    if (screenType == null)
                                        return false;

                                    // Activator needs a public parameterless constructor, and the
                                    // cast throws when the saved type is not a GameplayScreen.
                                    GameplayScreen screen = (GameplayScreen)Activator.CreateInstance(screenType);
                                    reader.Close();
                                    AddScreen(screen, PlayerIndex.One);

                                    //Initialize each cheats
                                    foreach (CheatManager cheat in screen.GetActiveCheats())
                                    {
                                        cheat.EnterScene(screen);
                                    }
                                    // The bound is fixed at 10: files numbered 10 and above are
                                    // never read, and missing numbers are skipped rather than
                                    // ending the loop.
                                    for(int i=0;i<10;i++)
                                    {
                                        string fileName = string.Format(@"State\File{0}.dat", i);
                                        if (!isoFile.FileExists(fileName))
                                            continue;
                                        using (IsolatedStorageFileStream str = isoFile.OpenFile(fileName, FileMode.Open))
                                        {
                                            if (str != null)
                                            {
                                                screen.Deserialize(str);
                                                str.Close();
                                            }
                                        }
                                    }
                                    return true;
                                }
                            }
                            else
                                return false;
                        });

                    if (ec == null)
                        ec = new ExceptionHandler.CATCH(delegate(Exception e)
                        {
                            // Deletes every file in State, so the same damaged save is not read
                            // again on the next call.
                            ClearStateFile(isoFile);
                        });

                    deserialized = ExceptionHandler.TRY_BOOL_CATCH(tryBool, ec, string.Empty);
                }
            }
            return deserialized;
        }

        /// <summary>
        /// Removes all files from the State folder.
        /// </summary>
        /// <param name="storage"></param>
        private void ClearStateFile(IsolatedStorageFile storage)
        {
            // GetFileNames returns bare names, so each is combined with State before deleting;
            // subdirectories are left in place.
            string[] files = storage.GetFileNames(@"State\*.*");
            foreach (string file in files)
            {
                storage.DeleteFile(System.IO.Path.Combine("State", file));
            }
        }

		/// <summary>
		/// Rebuilds the list from scratch, local gamers first and then remote ones, so repeated
		/// events never duplicate names.
		/// </summary>
		public static void RefreshGamerList(NetworkSession a_networkSession)
		{
			ms_participantList.Clear();

			foreach (LocalNetworkGamer o in a_networkSession.LocalGamers)
				ms_participantList.Add(o.Gamertag);

			foreach (NetworkGamer o in a_networkSession.RemoteGamers)
				ms_participantList.Add(o.Gamertag);
		}

        public static void nw_SessionEstablished(object sender, Highscores2.SessionEstablishedEventArgs e)
        {
            ms_LastTimeConnected = DateTime.Now;
            ms_LastHostName = e.Session.Host.Gamertag;
            RefreshGamerList(e.Session);
        }

        /// <summary>
        /// Clearing the host name and participants makes the overlay show an empty session after a
        /// disconnect.
        /// </summary>
        public static void nw_SessionDisconnected(object sender, EventArgs e)
        {
            ms_LastTimeDisconnected = DateTime.Now;
            ms_LastHostName = string.Empty;
            ms_participantList.Clear();
        }

        public static void nw_GamerLeft(object sender, Highscores2.GamerEventArgs e)
        {
            NetworkGamer gamer = e.Gamer as NetworkGamer;
            if (gamer.Session != null)
                RefreshGamerList(gamer.Session);
        }

        public static void nw_GamerJoined(object sender, Highscores2.GamerEventArgs e)
        {
            NetworkGamer gamer = e.Gamer as NetworkGamer;
            if (gamer.Session != null)
                RefreshGamerList(gamer.Session);
        }

        public static void NewOnlineHighscoreFound(object sender, EventArgs e)
        {
            ms_LastTimeNewOnlineHighScore = DateTime.Now;
        }

		private static void ManageCatch(Exception e)
		{
		}

        #endregion Methods
    }
}
