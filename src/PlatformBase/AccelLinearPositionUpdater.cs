/*
 * Raises the linear updater's speed by 3% on every Update call after the base movement step, and
 * puts it back to the construction-time speed on OnReachEnd; after 10 updates the speed is about
 * 1.34 times the initial value.
 */
using Microsoft.Xna.Framework;
using Base;
using PlatformBaseDataTypes;

namespace PlatformBase
{
	public class AccelLinearPositionUpdater : LinearPositionUpdater
	{
		protected float m_initialSpeed;

		public AccelLinearPositionUpdater(LinearPositionUpdaterParams a_params, bool a_considerY)
			: base(a_params, a_considerY)
		{
			m_initialSpeed = a_params.Speed;
		}

		public override void OnReachEnd()
		{
			Speed = m_initialSpeed;
		}

		public override bool Update(GameTime gameTime)
		{
			base.Update(gameTime);
			// Growth is per call, not per elapsed time, so the rate of acceleration depends on how
			// often Update runs.
			Speed *= 1.03f;

			return true;
		}

		public float InitialSpeed
		{
			get { return m_initialSpeed; }
			set { m_initialSpeed = value; }
		}
	}
}
