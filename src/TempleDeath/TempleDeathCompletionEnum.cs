/*
 * Completion value holder over ECompletion. It maps the base's default, leave-princess and
 * princess states to Tomb, Demo and TheEnd. The Get methods return new instances, while the Set
 * methods overwrite this one.
 */
using PlatformanceBase;
using Base;

namespace TempleDeath
{
    public class TempleDeathCompletionEnum : PlatformanceCompletionEnum   
    {
        ECompletion m_val;

        public TempleDeathCompletionEnum(ECompletion a_eCompletion)
        {
          m_val = a_eCompletion;
        }

        /// <summary>
        /// Assigns rather than compares: it copies the other enum's integer value, cast straight to
        /// ECompletion. EqualEquals does the comparison.
        /// </summary>
        public override void Equals(IEnum a_enum)
        {
            m_val = (ECompletion)a_enum.GetValue();
        }

        public override bool EqualEquals(IEnum a_enum)
        {
            return m_val == (ECompletion)a_enum.GetValue();
        }

        /// <summary>
        /// Exposes the raw integer so that Equals and EqualEquals can work across IEnum types.
        /// </summary>
        public override int GetValue()
        {
            return (int)m_val;
        }

        public override IEnum GetDefault()
        {
            return new TempleDeathCompletionEnum(ECompletion.Tomb);
        }

        public override void SetDefault()
        {
            m_val = ECompletion.Tomb;
        }

        public override IEnum GetLeavePrincess()
        {
            return new TempleDeathCompletionEnum(ECompletion.Demo);
        }

        public override void SetLeavePrincess()
        {
            m_val = ECompletion.Demo;
        }

        public override IEnum GetPrincess()
        {
            return new TempleDeathCompletionEnum(ECompletion.TheEnd);
        }

        public override void SetPrincess()
        {
            m_val = ECompletion.TheEnd;
        }
    }
}
