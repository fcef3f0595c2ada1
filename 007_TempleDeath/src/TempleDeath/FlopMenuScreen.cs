using Base;

namespace TempleDeath
{
    public class FlopMenuScreen : MenuScreen
    {
        public FlopMenuScreen(IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
        }
    }
}
