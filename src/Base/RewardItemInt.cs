/*
 * Counts progress toward a reward by incrementing an integer held in a shared IntClass, and
 * reports the single call on which that count first reaches the target.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BaseDataTypes;
using System.Xml.Serialization;

namespace Base
{
	public class RewardItemInt : BaseRewardItem
	{
		private IntClass m_intRef;
		private int m_intToReach;

		public RewardItemInt(string a_message, Color a_messageColor, Point a_screenPos, string a_pictureName, string a_title,
			string a_comment, Point a_rewardScreenPos, IntClass a_intClassRef, int a_intToReach)
			: base(a_message, a_messageColor, a_screenPos, a_pictureName, a_title, a_comment, a_rewardScreenPos)
		{
        	m_intRef = a_intClassRef;
			m_intToReach = a_intToReach;
		}

		public override bool Process()
		{
			if(m_intRef.MyInt >= m_intToReach)
				return false;

			// Example with counter 2 and target 3: this makes it 3 and returns true once; later
			// calls stop at the check above and no longer increment.
			if(++m_intRef.MyInt >= m_intToReach)
			{
				// The reward is done, we need to display it
				ClockMs = 3500;
				return true;
			}

			return false;
		}

		public override bool IsDone()
		{
			return m_intRef.MyInt >= m_intToReach;
		}
	}
}
