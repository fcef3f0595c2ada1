using Microsoft.Xna.Framework;
using BaseDataTypes;

namespace Base
{

    /// <summary>
    /// Given a bool, updates that bool when process is called with a bool
    /// Make sure the bool class is part of the data you are saving
    /// </summary>
    public class RewardItemBool : BaseRewardItem
    {
        public RewardItemBool(string a_message, Color a_messageColor, Point a_screenPos, string a_pictureName, string a_title, string a_comment, Point a_rewardScreenPos, BoolClass a_boolClassRef)
            : base(a_message, a_messageColor, a_screenPos, a_pictureName, a_title, a_comment, a_rewardScreenPos)
        {
            m_boolClassRef = a_boolClassRef;
        }
        BoolClass m_boolClassRef;
        public override bool Process()
        {
            if (m_boolClassRef.MyBool == true)
            {
                return false;//already done
            }                 
            m_boolClassRef.MyBool = true;
            ClockMs = 3500;
            return true;
        }

        public override bool IsDone()
        {
            return m_boolClassRef.MyBool;
        }
    }

    
}
