/*
 * Moves a point along the checkpoint chain by index, shifted by a fixed offset. Once it reaches
 * the checkpoint the player last touched, it heads straight at a collider instead. It starts at
 * the initial checkpoint, aims at the next one, and runs at a third of the regular speed until it
 * has passed the set number of slow checkpoints. Update advances it and, on passing a target,
 * raises the index and calls OnCheckPointReached. The manager also calls OnCheckPointReached when
 * the player reaches a checkpoint, which returns the follower to the path if it is behind.
 */
using System;
using Microsoft.Xna.Framework;
using PlatformBase;


namespace PlatformanceBase
{


public class CheckPointsPathPositionUpdater : NoRepulsePositionUpdater
{
private int m_currentCheckPointIndex;
private Vector2 m_currentDir;
private Vector2 m_currentLimit;
private Vector2 m_position;
private int m_speed;
private int m_regularSpeed;
private int m_slowSpeed;
private int m_firstCheckPointIndex;
private int m_nbSlowCheckpoints;
private Vector2 m_offsetToCheckpoints = Vector2.Zero;
private Collider m_collider;
private CheckPointManager m_checkPointManager;
private EFollow m_eFollow;

public CheckPointsPathPositionUpdater(CheckPointManager a_checkPointManager, int a_initialCheckPointIndex,
	int a_speed, int a_nbSlowCheckpoints, Vector2 a_offsetToCheckpoints, Collider a_collider)
{
	m_checkPointManager = a_checkPointManager;
	m_currentCheckPointIndex = a_initialCheckPointIndex;
	m_nbSlowCheckpoints = a_nbSlowCheckpoints;
	m_offsetToCheckpoints = a_offsetToCheckpoints;
	m_regularSpeed = a_speed;
	// Integer division: a speed of 100 gives a slow speed of 33.
	m_slowSpeed = m_regularSpeed / 3;

	m_speed = m_slowSpeed;
	m_firstCheckPointIndex = a_initialCheckPointIndex;
	m_collider = a_collider;
	// UpdateForCheckPoint reads the checkpoint after this one, so the initial index plus one must
	// exist in the list.
	var p = m_checkPointManager.CheckPointList[m_currentCheckPointIndex].WorldPosition;
	m_position.X = p.X + m_offsetToCheckpoints.X;
	m_position.Y = p.Y + m_offsetToCheckpoints.Y;
	this.UpdateForCheckPoint();
}

private void UpdateForCheckPoint()
{

	CheckPoint nextCheckPoint = m_checkPointManager.CheckPointList[m_currentCheckPointIndex + 1];
	Point p = nextCheckPoint.WorldPosition;
	Vector2 limit = new Vector2( p.X + m_offsetToCheckpoints.X, p.Y + m_offsetToCheckpoints.Y );
	
	// The direction is taken from the current position rather than the previous checkpoint, so any
	// overshoot is corrected toward the new target.
	m_currentDir = limit - this.Position;
	m_currentDir.Normalize();
	// Speed is per second; dividing by 1000 gives a per-millisecond step that Update multiplies by
	// elapsed ms. Example: speed 300 over a 16 ms frame moves 4.8 units.
	m_currentDir.X *= (m_speed / 1000f);
	m_currentDir.Y *= (m_speed / 1000f);

	m_currentLimit = limit;
}

public override Vector2 GetPosition()
{
	return this.Position;
}
	
/// <summary>
/// Ignored: the position changes only inside Update.
/// </summary>
public override void SetPosition( Vector2 a_position )
{	
}

public override bool Update( GameTime gameTime )
{
	float translate = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

	if( this.m_eFollow == EFollow.CheckPoint )
	{
		Vector2 newPosition = new Vector2( this.Position.X + translate * this.CurrentDir.X, this.Position.Y + translate * this.CurrentDir.Y );
		
		Vector2 diff = this.CurrentLimit - newPosition;
		
		// A target counts as reached within 1 unit on both axes, or when the step would pass it,
		// which shows as a negative dot product with the direction.
		if( ( Math.Abs( diff.X ) < 1f && Math.Abs(diff.Y) < 1f ) || Vector2.Dot( diff, this.CurrentDir ) < 0f )
		{
			// With first index 4 and 2 slow checkpoints, the switch happens when the target after
			// index 6 is reached; the new speed only takes effect once UpdateForCheckPoint
			// recomputes the direction.
			if( this.CurrentCheckPointIndex == m_firstCheckPointIndex + m_nbSlowCheckpoints )
			{
				m_speed = m_regularSpeed;
			}
			if( this.CurrentCheckPointIndex != m_checkPointManager.CheckPointList.Count - 2 )
			{
				CurrentCheckPointIndex = CurrentCheckPointIndex + 1;
			}
			else{
				CurrentCheckPointIndex = m_checkPointManager.CheckPointList.Count - 1;
			}
			// This decides whether to aim at the next checkpoint or switch to chasing the
			// collider.
			this.OnCheckPointReached();
		}		
		
		// The new position is kept even when it went past the target.
		this.Position = newPosition;
	}
	else 
	{
		// When chasing, the direction toward the collider's world position is recomputed every
		// frame at the current speed.
		Vector2 colliderPos = new Vector2(this.CurrentCollider.WorldPosition.X - this.Position.X,
		 this.CurrentCollider.WorldPosition.Y - this.Position.Y);
		colliderPos.Normalize();
		colliderPos.X *= (m_speed / 1000f);
		colliderPos.Y *= (m_speed / 1000f);
		this.Position = new Vector2(this.Position.X + translate * colliderPos.X, this.Position.Y + translate * colliderPos.Y);
	}
	return true;

}


public void OnCheckPointReached()
{
	// Example: with the follower at 5 and the player's current checkpoint at 8, it keeps following
	// the path; once the follower reaches 8 it chases the collider.
	if( CurrentCheckPointIndex >= m_checkPointManager.CurrentCheckPointIndex )
	{
		m_eFollow = EFollow.Collider;
	}
	else
	{
		m_eFollow = EFollow.CheckPoint;
		UpdateForCheckPoint();

	}
}


public int CurrentCheckPointIndex
{
	get
	{
		return m_currentCheckPointIndex;
	}
	set
	{
		this.m_currentCheckPointIndex = value;
	}
}

public Vector2 CurrentDir
{
	get
	{
		return m_currentDir;
	}
	set
	{
		m_currentDir = value;
	}
}

public Vector2 CurrentLimit
{
	get
	{
		return m_currentLimit;
	}
	set
	{
		m_currentLimit = value;
	}
}

public Vector2 Position
{
	get
	{
		return m_position;
	}
	set
	{
		m_position = value;
	}
}

public int Speed
{
	get
	{
		return m_speed;
	}
	set
	{
		m_speed = value;
	}
}

public Collider CurrentCollider
{
	get
	{
		return m_collider;
	}
	set
	{
		m_collider = value;
	}
}

public CheckPointManager CurrentCheckPointManager
{
	get
	{
		return m_checkPointManager;
	}
}

}
}
