/*
 * Stand-in for the string-hiding tool's decoder: it decodes nothing and returns the id's own
 * digits (invariant culture), e.g. DecodeString(-481213283) returns "-481213283". Asset names,
 * menu texts and drawn strings that went through the tool are therefore these digit strings.
 */
using System.Globalization;

namespace TempleDeath
{
    public static class StringResources
    {
        public static string DecodeString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
