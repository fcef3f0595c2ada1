/*
 * A trigger that wakes the hero's ghost when touched. It shows the ghost, plays the wake sound,
 * and builds a checkpoint path updater that starts at checkpoint 4 and chases the hero, using the
 * configured speed, slow count and offset. It registers that updater with the manager, so reaching
 * a checkpoint notifies the ghost, and then hides itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;


namespace PlatformanceBase
{
public class GhostFire : RefinedCollisionActor
{
private CheckPointManager m_checkPointManager;
private int m_ghostSpeed;
private int m_nbSlowCheckpoints;
private Vector2 m_offsetToCheckpoint;


public GhostFire( ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero, 
	   CheckPointManager a_checkPointManager, int a_ghostSpeed, int a_nbSlowCheckpoints, Vector2 a_offsetToCheckpoint)
	:base(content, pictureName, collisionName, clusterSet, a_hero, false)
{
	m_checkPointManager = a_checkPointManager;
	m_ghostSpeed = a_ghostSpeed;
	m_nbSlowCheckpoints = a_nbSlowCheckpoints;
	m_offsetToCheckpoint = a_offsetToCheckpoint;
}


public override bool HandleContact( Collider a_collider, ref CollisionStruct collisionStruct )
{
	base.HandleContact(a_collider, ref collisionStruct);
	collisionStruct.ToParent = false;
	collisionStruct.HandleGravity = true;
	collisionStruct.Gravity = CollisionStruct.DefaultGravity;

	var hero = a_collider as Hero;
	var ghost = hero.CurrentGhost;


	// If there is already a ghost on, get away
	if( ghost == null || ghost.Visible == true )
		return false;		



	ghost.Visible = true;
	PlatformanceBaseAudio.Instance.PlaySoundEffect((int)PlatformanceBaseSounds.AwakeGhost);
	// The updater's constructor reads checkpoints 4 and 5, so the level needs at least six
	// registered checkpoints.
	var gu = new CheckPointsPathPositionUpdater(m_checkPointManager, 
		4 /* number of first check point that the ghost has to go through*/, 
		m_ghostSpeed, m_nbSlowCheckpoints, m_offsetToCheckpoint, hero);
	// Once registered here, every new checkpoint the player touches calls OnCheckPointReached on
	// this updater.
	m_checkPointManager.CurrentCheckPointsPathPositionUpdater = gu;
	ghost.PositionUpdater = gu;
	this.Visible = false;			
	return true;
}

public CheckPointManager CurrentCheckPointManager
{
	get
	{
		return m_checkPointManager;
	}
}

public virtual void HandleAPressed( Collider a_collider, CollisionStruct collisionStruct )
{


}


}
}
