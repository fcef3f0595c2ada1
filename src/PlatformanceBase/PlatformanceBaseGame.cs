/*
 * A game class that passes its frame-rate choice to the base and, after the base setup,
 * initializes the shared audio from the content manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Base;
using PlatformBase;


namespace PlatformanceBase
{
public class PlatformanceBaseGame : PlatformBaseGame
{

public PlatformanceBaseGame(EFps a_ePhoneFps)
    : base(a_ePhoneFps)
{

}

protected override void Initialize()
{
base.Initialize();

// Audio needs Content, so it is set up after base.Initialize and before any sound can play.
PlatformanceBaseAudio.Initialize(Content);
}
}
}
