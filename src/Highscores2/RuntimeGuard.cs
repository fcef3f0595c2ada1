/*
 * Stand-in for a string-hiding tool: the original replaced literal messages with numeric ids that
 * bx decoded at run time. The decoding table is not available, so nothing is decoded here: bx
 * returns the id's own digits, e.g. bx(195614961) is "195614961".
 */
using System.Globalization;

namespace Highscores2
{
	public static class RuntimeGuard
	{
		public static string bx(int id)
		{
			return id.ToString(CultureInfo.InvariantCulture);
		}
	}
}
