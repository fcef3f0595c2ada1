/*
 * The player character. It holds its checkpoint manager, ghost, completion state and hit count. A
 * hit releases any climbing grip and snaps the hero to the active checkpoint. If that really moved
 * the hero, it counts the hit, plays the hit sound, shows the hit effect where the hero was, hides
 * the hero and turns off its gravity updater. SnapToActiveCheckpointNoHit moves the hero with none
 * of those effects, and a jump is allowed only while the hero is not rising.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;




namespace PlatformanceBase{

public class Hero : HeroBase
{
private Vector2 m_dieFxOffset = new Vector2( -5,-11 );
private CheckPointManager m_checkPointManager;
private Ghost m_ghost;
private PlatformanceCompletionEnum m_completion;
private int m_nbHits;



public Hero( ContentManager content, string pictureName, string collisionName )
:base(content, pictureName, collisionName)
{
	// The completion starts as the factory's default value.
	m_completion = (PlatformanceCompletionEnum)PlatformanceCompletionEnum.Create().GetDefault();
	m_nbHits = 0;
}

public CheckPointManager CurrentCheckPointManager
{
	get
	{
		return m_checkPointManager;
	}
	set
	{
		m_checkPointManager = value;
	}
}

public Ghost CurrentGhost
{
	get
	{
		return m_ghost;
	}
	set
	{
		m_ghost = value;
	}
}

public PlatformanceCompletionEnum Completion
{
	get
	{
		return m_completion;
	}
	set
	{
		m_completion = value;
	}
}

public int NbHits
{
	get
	{
		return m_nbHits;
	}
	set
	{
		m_nbHits = value;
	}
}

public void SnapToActiveCheckpointNoHit()
{
	CurrentCheckPointManager.SnapToActiveCheckpoint(this);
}

public override bool HandleHit(Collidable a_collidable)
{
	var gp = this.PositionUpdater as GravityClimbPositionUpdater;
	if( gp != null )
	{
		// The climbing grip is released so the hero does not stay caught after the respawn.
		gp.IsCatching = false;
	}

	SnapToActiveCheckpoint();
	return true;
}

public override bool TestAndHandleJump()
{
	var gravityPositionUpdater = this.PositionUpdater as GravityPositionUpdater;
	// Allow for the jump again only when the hero is
	// no longer moving upside.
	if (gravityPositionUpdater.SpeedY >= 0)
	{
		// Upward speed is negative: SpeedY 0 with a JumpSpeed of 5 becomes -5.
		gravityPositionUpdater.SpeedY += -JumpSpeed;				
		return true;
	}
	return false;
}

public virtual bool SnapToActiveCheckpoint()
{
	// The effect position is taken before the snap, so the hit effect marks where the hit
	// happened.
	var fxOffset = new Vector2( (float)WorldPosition.X - 6, (float)WorldPosition.Y - 6 );

	// When the hero is already on the active checkpoint, the snap returns false and no hit is
	// counted.
	if( CurrentCheckPointManager.SnapToActiveCheckpoint(this))
	{	
		NbHits++;
		PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Hit);							
		CurrentHitFx.LocalPosition = fxOffset + m_dieFxOffset;
		HeroHitFxTextureUpdater tu = (CurrentHitFx.TextureUpdater as HeroHitFxTextureUpdater);
		tu.Clock = 0;
		CurrentHitFx.Visible = true;	
		this.Visible = false;
		var gj = this.PositionUpdater as GravityPositionUpdater;
		gj.IsActive = false;
		return true;
	}
	return false;
}

}
}
