/*
 * Each Update picks a collider's sprite from the speed and position of its GravityPositionUpdater
 * and records the matching PossibleStates value. The checks run in priority order: rising,
 * falling, moving sideways, climbing, then idle. A climbing collider that still has speed
 * therefore shows the jump, dive or run frames. GetTexture returns whatever Update chose last, and
 * SetTexture does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace PlatformBase
{
	public class GravityClimbTextureUpdater : ITextureUpdater,IUpdatable
	{
		private	Collider	m_collider;
		private PossibleStates	m_currentState;
		private Texture2D	m_texRun01;
		private Texture2D	m_texRun02;
		private Texture2D	m_texJumping;
		private Texture2D	m_texDiving;
		private Texture2D	m_texIdle;
		private Texture2D	m_texClimb01;
		private Texture2D	m_texClimb02;
		private Texture2D	m_currentTex;
		
		public GravityClimbTextureUpdater(Collider a_collider,ContentManager content,string a_texIdleName, string a_texRun01Name,string a_texRun02Name,string a_texJumpName,string a_texDiveName)
		{
			m_collider = a_collider;
			m_texIdle = content.Load<Texture2D>(a_texIdleName);
			m_texRun01 = content.Load<Texture2D>(a_texRun01Name);
			m_texRun02 = content.Load<Texture2D>(a_texRun02Name);
			m_texJumping = content.Load<Texture2D>(a_texJumpName);
			m_texDiving = content.Load<Texture2D>(a_texDiveName);
			// These stay null unless the nine-argument constructor is used, and climbing then sets
			// CurrentTex to null.
			m_texClimb01 = null;
			m_texClimb02 = null;
			m_currentTex = m_texIdle;
		}
		
		public GravityClimbTextureUpdater(Collider a_collider,ContentManager content,string a_texIdleName, string a_texRun01Name,string a_texRun02Name,string a_texJumpName,string a_texDiveName,string a_texClimb01Name,string a_texClimb02Name)
			:this(a_collider,content, a_texIdleName,a_texRun01Name,a_texRun02Name,a_texJumpName,a_texDiveName)
		{
			m_texClimb01 = content.Load<Texture2D>(a_texClimb01Name);
			m_texClimb02 = content.Load<Texture2D>(a_texClimb02Name);
		}
		

		
		public virtual Texture2D		GetTexture()
		{
			return CurrentTex;
		}
		public virtual void				SetTexture(Texture2D a_texture)
		{
		}
		
		public virtual	bool			Update(GameTime gameTime)
		{
			// The collider's updater must be a GravityPositionUpdater. Otherwise the as-cast
			// yields null and the speed read below throws.
			GravityPositionUpdater	l_gravityPositionUpdater = AttachedCollider.PositionUpdater as GravityPositionUpdater;
			int	l_textureSequenceLength;
			
			// Vertical speeds between -0.2 and 0.05 fall through to the sideways, climbing and
			// idle checks.
			if(l_gravityPositionUpdater.Speed.Y < -0.2f)
			{
				CurrentTex = TexJumping;
				CurrentState = PossibleStates.Jumping;
				return true;
			}
			if(l_gravityPositionUpdater.Speed.Y > 0.05f)
			{
				CurrentTex = TexDiving;
				CurrentState = PossibleStates.Diving;
				return true;
			}
			if(l_gravityPositionUpdater.Speed.X > 0.05f || l_gravityPositionUpdater.Speed.X < -0.05f)
			{
				l_textureSequenceLength = 7;
				// Run frames swap every 7 pixels of X. X from 0 to 6 gives Run02, 7 to 13 gives
				// Run01, and 14 to 20 gives Run02 again.
				if((int)(l_gravityPositionUpdater.Position.X / l_textureSequenceLength) % 2 > 0)
				{
					CurrentTex = TexRun01;
				}
				else
				{
					CurrentTex = TexRun02;
				}
				CurrentState = PossibleStates.Moving;
				return true;
			}
			if(l_gravityPositionUpdater.IsClimbing() == true)
			{
				l_textureSequenceLength = 7;
				// Uses the same 7-pixel alternation on Y, so the climb animation advances only
				// while the collider moves up or down.
				if((int)(l_gravityPositionUpdater.Position.Y / l_textureSequenceLength) % 2 > 0)
				{
					CurrentTex = TexClimb01;
				}
				else
				{
					CurrentTex = TexClimb02;
				}
				CurrentState = PossibleStates.Climbing;
				return true;
			}
			CurrentTex = TexIdle;
			CurrentState = PossibleStates.Idle;
			return true;
		}
		
		public Collider			AttachedCollider	{get{return m_collider;}}
		public PossibleStates	CurrentState		{get{return m_currentState;}set{m_currentState = value;}}
		public Texture2D 		TexRun01			{get{return m_texRun01;} set{m_texRun01 = value;}}
		public Texture2D 		TexRun02			{get{return m_texRun02;} set{m_texRun02 = value;}}
		public Texture2D 		TexJumping			{get{return m_texJumping;} set{m_texJumping = value;}}
		public Texture2D 		TexDiving			{get{return m_texDiving;} set{m_texDiving = value;}}
		public Texture2D 		TexIdle				{get{return m_texIdle;} set{m_texIdle = value;}}
		public Texture2D 		TexClimb01			{get{return m_texClimb01;} set{m_texClimb01 = value;}}
		public Texture2D 		TexClimb02			{get{return m_texClimb02;} set{m_texClimb02 = value;}}
		public Texture2D 		CurrentTex			{get{return m_currentTex;} set{m_currentTex = value;}}
	}
}
