/*
 * Shows the game's rewards as a fixed grid over a background image, with a single back entry for
 * the menu. LoadContent loads the font and the background, then adds one entry with empty text;
 * selecting it leaves the screen through OnBack. Draw tints the background and the text by the
 * screen's transition alpha. It writes a heading and the eight reward titles with their
 * descriptions in two rows of four, then lets the rewards manager draw into the same batch before
 * the menu entries are drawn. All reward texts are resolved from StringResources when the screen
 * is constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformanceBase;
using TempleDeath;

#region RewardScreen

/// <summary>
/// The reward screen.
/// </summary>
sealed partial class RewardScreen : MenuScreen
{
    /// <summary>
    /// Loaded in LoadContent and drawn at its own pixel size from the top-left corner.
    /// </summary>
    Texture2D backgroundImage;
    /// <summary>
    /// One font serves the heading, every reward text and the back entry.
    /// </summary>
    SpriteFont font;

    /// <summary>
    /// Titles 1 to 8 pair with descriptions 1 to 8 by number; each one is resolved once, when the
    /// screen is constructed.
    /// </summary>
    string rewardTitle1 = StringResources.DecodeString(-481207160);
    string rewardTitle2 = StringResources.DecodeString(-481206403);
    string rewardTitle3 = StringResources.DecodeString(-481206417);
    string rewardTitle4 = StringResources.DecodeString(-481206464);
    string rewardTitle5 = StringResources.DecodeString(-481206478);
    string rewardTitle6 = StringResources.DecodeString(-481206490);
    string rewardTitle7 = StringResources.DecodeString(-481206506);
    string rewardTitle8 = StringResources.DecodeString(-481206520);
    string rewardDescription1 = StringResources.DecodeString(-481206277);
    string rewardDescription2 = StringResources.DecodeString(-481206317);
    string rewardDescription3 = StringResources.DecodeString(-481206325);
    string rewardDescription4 = StringResources.DecodeString(-481206366);
    string rewardDescription5 = StringResources.DecodeString(-481206371);
    string rewardDescription6 = StringResources.DecodeString(-481206658);
    string rewardDescription7 = StringResources.DecodeString(-481206689);
    string rewardDescription8 = StringResources.DecodeString(-481206721);

    /// <summary>
    /// Constructor.
    /// </summary>
    public RewardScreen(IMenuEntriesLayouter layouter)
        : base(layouter)
    {
    }

    public override void LoadContent()
    {
        base.LoadContent();
        // The font is loaded before the entry is built, because the entry is given it.
        font = Content.Load<SpriteFont>(StringResources.DecodeString(-481213283));
        backgroundImage = Content.Load<Texture2D>(StringResources.DecodeString(-481206781));

        // Create our menu entries.
        MenuEntryText entryBack = new MenuEntryText(string.Empty, font, 0);
        // Selecting this entry, which shows no text, runs OnBack, which exits the screen.
        entryBack.Selected += OnBack;
        MenuEntries.Add(entryBack);
    }


    /// <summary>
    /// Draws the menu.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;

        // Used as the red, green and blue of the background tint, so the image dims toward black
        // as the alpha falls.
        byte fade = base.TransitionAlpha;

        Color bkgColorForEverything =
            new Color(fade, fade, fade);

        spriteBatch.Begin();

        //draw the background
        spriteBatch.ScaledDraw(backgroundImage, new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height), bkgColorForEverything);

        // Text colors are faded by the same alpha, so the text and the background transition
        // together.
        Color fontColor = Helper.FadeColor(Color.White, fade);
        Color descriptionColor = Helper.FadeColor(Color.LightGray, fade);
        Color titleColor = Helper.FadeColor(Color.DarkRed, fade);

        // Reward texts are drawn at half size; the heading uses 0.8.
        float fontScale = 0.5f;
        // The heading is drawn at (170, 105), above both rows.
        spriteBatch.ScaledDrawString(font, StringResources.DecodeString(-481206552),
                                new Vector2(170, 105), titleColor,
                                0, Vector2.Zero, 0.8f, SpriteEffects.None, 0);

        //render reward titles and descriptions:
        spriteBatch.ScaledDrawString(font, rewardTitle1,
                            new Vector2(190, 275), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        // Each description sits 10 px right of its title and 25 px below it; the columns start at
        // x 190, 440, 690 and 940, 250 px apart.
        spriteBatch.ScaledDrawString(font, rewardDescription1,
                                new Vector2(200, 300), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle2,
                            new Vector2(440, 275), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription2,
                                new Vector2(450, 300), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle3,
                            new Vector2(690, 275), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription3,
                                new Vector2(700, 300), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle4,
                            new Vector2(940, 275), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription4,
                                new Vector2(950, 300), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        // The second row is 265 px below the first, and rewards 6, 8, 5 and 7 fill its columns
        // from left to right.
        spriteBatch.ScaledDrawString(font, rewardTitle6,
                            new Vector2(190, 540), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription6,
                                new Vector2(200, 565), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle8,
                            new Vector2(440, 540), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription8,
                                new Vector2(450, 565), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle5,
                            new Vector2(690, 540), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription5,
                                new Vector2(700, 565), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        spriteBatch.ScaledDrawString(font, rewardTitle7,
                            new Vector2(940, 540), fontColor,
                            0, Vector2.Zero, fontScale, SpriteEffects.None, 0);
        spriteBatch.ScaledDrawString(font, rewardDescription7,
                                new Vector2(950, 565), descriptionColor,
                                0, Vector2.Zero, fontScale, SpriteEffects.None, 0);

        // Called before End, so whatever the rewards manager draws goes into this batch after the
        // reward texts.
        TempleDeathSingleton.FlopwardsManager.DrawInRewardScreen();

        spriteBatch.End();

        // Draw the menu entries on top.
        base.Draw(gameTime);
    }
}

#endregion
