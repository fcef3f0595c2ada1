/*
 * Checkpoint actors that register themselves with a shared CheckPointManager when constructed, so
 * construction order decides each checkpoint's index. When something touches a checkpoint,
 * HandleContact gives the contact default gravity with no parenting and turns off collision if the
 * checkpoint is hidden. It then passes the collider, cast to Hero, to the manager, which decides
 * whether this checkpoint becomes current and active. The manager later calls
 * SetActiveCheckPointTextureUpdater to show the active animation held here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;


namespace PlatformanceBase
{
public class CheckPoint : RefinedCollisionActor
{
private CheckPointManager m_checkPointManager;
private LinearTextureUpdater m_activeTextureUpdater;
private PlatformanceCompletionEnum m_completion;

private int m_index;


public CheckPoint(ContentManager content, string pictureName, string collisionName, LinearTextureUpdater a_activeTextureUpdater, 
		   ClusterSet clusterSet, Hero a_hero, CheckPointManager a_checkPointManager)
	:base(content, pictureName, collisionName, clusterSet, a_hero, false)
{
	m_checkPointManager = a_checkPointManager;
	m_activeTextureUpdater = a_activeTextureUpdater;
	// The completion comes from the factory and is reset to default; the manager copies it to the
	// hero only when it differs from that default.
	m_completion = PlatformanceCompletionEnum.Create();
	m_completion.SetDefault();
	// The manager sets Index to the list count before adding, so the first checkpoint built gets
	// 0, the next 1, and so on.
	a_checkPointManager.RegisterCheckPoint(this);
}

public void SetActiveCheckPointTextureUpdater()
{
	this.TextureUpdater = ActiveTextureUpdater;
}


public override bool HandleContact( Collider a_collider, ref CollisionStruct collisionStruct )
{
	base.HandleContact(a_collider, ref collisionStruct);
	// The touching collider is not parented to the checkpoint and keeps normal gravity, so it
	// stays a free standing body.
	collisionStruct.ToParent = false;
	collisionStruct.HandleGravity = true;
	collisionStruct.Gravity = CollisionStruct.DefaultGravity;
	if( this.Visible == false )
		collisionStruct.Collide = false;

	// This runs on every contact, hidden or not; the manager ignores repeats of the same
	// checkpoint.
	CurrentCheckPointManager.SetCurrentCheckpoint(this, a_collider as Hero);
	return true;
}

public virtual void HandleAPressed( Collider a_collider, CollisionStruct collisionStruct )
{

}

public override void OnVisibilityChanged()
{
}

public CheckPointManager CurrentCheckPointManager
{
	get
	{
		return m_checkPointManager;
	}
}

public LinearTextureUpdater ActiveTextureUpdater
{
	get
	{
		return m_activeTextureUpdater;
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

public int Index
{
	get
	{
		return m_index;
	}
	set
	{
		m_index = value;
	}
}







}
}
