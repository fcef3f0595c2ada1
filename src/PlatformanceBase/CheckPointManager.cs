/*
 * Keeps checkpoints in registration order and tracks two of them: the current one, which is the
 * last touched, and the active one, which is the highest-index visible one reached and serves as
 * the respawn point. SetCurrentCheckpoint runs on contact, activates visible checkpoints through
 * SetAsActive, records the index and tells the ghost's path updater, if any, that a checkpoint was
 * reached. SetAsActive moves the active texture, copies a non-default completion to the hero, and
 * flags a trial purchase at or past the marketplace checkpoint. SnapToActiveCheckpoint moves a
 * movable onto the active checkpoint.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;


namespace PlatformanceBase{

public class CheckPointManager
{
private Texture2D m_nonActiveCheckPointTex;
private Texture2D m_activeCheckPointTex;
private List<CheckPoint> m_checkPointList;
private CheckPoint m_activeCheckPoint;
private CheckPoint m_currentCheckPoint;
private int m_currentCheckPointIndex;
private CheckPointsPathPositionUpdater m_currentCheckPointsPathPositionUpdater;
private CheckPoint m_marketPlaceCheckPoint;

public CheckPointManager(ContentManager a_content, string a_nonActiveTexName, string a_activeTexName)
{
	this.m_nonActiveCheckPointTex = a_content.Load<Texture2D>(a_nonActiveTexName);
	this.m_activeCheckPointTex = a_content.Load<Texture2D>(a_activeTexName);
	this.m_checkPointList = new List<CheckPoint>();
}

public void RegisterCheckPoint(CheckPoint a_checkpoint)
{
	// Index equals list position, so CheckPointList[i].Index == i holds for every registered
	// checkpoint.
	a_checkpoint.Index = this.m_checkPointList.Count;
	m_checkPointList.Add(a_checkpoint);

}

public void SetCurrentCheckpoint(CheckPoint a_checkpoint, Hero a_hero)
{
	// Contact repeats every frame while touching, so the path updater is told only once per newly
	// touched checkpoint.
	if( this.m_currentCheckPoint  == a_checkpoint )
		return;

	// A hidden checkpoint still becomes current and notifies the ghost, but never becomes the
	// respawn point.
	if( a_checkpoint.Visible == true )
		SetAsActive(a_checkpoint, a_hero);
	m_currentCheckPoint = a_checkpoint;
	m_currentCheckPointIndex = a_checkpoint.Index;
	if( m_currentCheckPointsPathPositionUpdater != null )
		m_currentCheckPointsPathPositionUpdater.OnCheckPointReached();

}


public void SetAsActive(CheckPoint a_checkpoint, Hero a_hero)
{
	// Activation only moves forward: with index 3 active, touching 2 or 3 returns here, while
	// touching 5 activates it.
	if( m_activeCheckPoint != null && m_activeCheckPoint.Index >= a_checkpoint.Index )
		return;						
		PlatformanceBaseAudio.Instance.PlaySoundEffect((int)PlatformanceBaseSounds.ActivateCheckPoint);

		if( a_checkpoint.Completion.EqualEquals(a_checkpoint.Completion.GetDefault()) == false )
			a_hero.Completion = a_checkpoint.Completion;

		if( m_activeCheckPoint != null )
		{
			// The old active checkpoint loses its animation and falls back to the static
			// non-active texture.
			m_activeCheckPoint.TextureUpdater = null;
			m_activeCheckPoint.PictureTex = this.NonActiveCheckPointTex;
		}
		m_activeCheckPoint = a_checkpoint;
		m_activeCheckPoint.SetActiveCheckPointTextureUpdater();

		// In trial mode, reaching the marketplace checkpoint or any later index changes the hero's
		// game status to the purchase state.
		if( m_marketPlaceCheckPoint != null && a_checkpoint.Index >= m_marketPlaceCheckPoint.Index && GameStateManagementGame.IsTrialMode() )
		{
			a_hero.GameStatus = EGameStatus.GameIsPurchaseTrial;
		}

}


public bool SnapToActiveCheckpoint( Movable a_movable )
{
	
	// The result is true only when the movable was not already at the checkpoint; callers use it
	// to tell a real respawn from none. An active checkpoint must exist first.
	bool retValue = a_movable.LocalPosition != m_activeCheckPoint.LocalPosition;

	
	// The parent is set before the position, so the local position is read in the checkpoint's own
	// parent frame.
	a_movable.Parent = m_activeCheckPoint.Parent;
	a_movable.LocalPosition = m_activeCheckPoint.LocalPosition;
	return retValue;
}


public Texture2D NonActiveCheckPointTex
{
	get
	{
		return m_nonActiveCheckPointTex;
	}
	set
	{
		m_nonActiveCheckPointTex = value;
	}
}

public Texture2D ActiveCheckPointTex
{
	get
	{
		return m_activeCheckPointTex;
	}
	set
	{
		m_activeCheckPointTex = value;
	}
}

public List<CheckPoint> CheckPointList
{
	get
	{
		return m_checkPointList;
	}
	set
	{
		m_checkPointList = value;
	}
}

public CheckPoint ActiveCheckPoint
{
	get
	{
		return m_activeCheckPoint;
	}
	set
	{
		m_activeCheckPoint = value;
	}
}

public CheckPoint CurrentCheckPoint
{
	get
	{
		return m_currentCheckPoint;
	}
	set
	{
		m_currentCheckPoint = value;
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
		m_currentCheckPointIndex = value;
	}
}

public CheckPointsPathPositionUpdater CurrentCheckPointsPathPositionUpdater
{
	get
	{
		return m_currentCheckPointsPathPositionUpdater;
	}
	set
	{
		m_currentCheckPointsPathPositionUpdater = value;
	}
}

public CheckPoint MarketPlaceCheckPoint
{
	get
	{
		return m_marketPlaceCheckPoint;
	}
	set
	{
		m_marketPlaceCheckPoint = value;
	}
}
}
}
