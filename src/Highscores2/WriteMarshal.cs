/*
 * The writing counterpart of ReadMarshal: each field passed by Highscore.MarshalThrough is written
 * to a BinaryWriter in call order, a date as its Int64 tick count, a string with BinaryWriter's
 * length prefix, an int as Int32. Reading the same bytes back through ReadMarshal restores the
 * record. The values are only read, never changed.
 */
using System;

namespace Highscores2
{
	public class WriteMarshal : Marshal
	{
		private System.IO.BinaryWriter bw;

		public WriteMarshal(System.IO.BinaryWriter bw)
		{
			this.bw = bw;
		}

		public void Marshal(string name, ref DateTime date)
		{
			bw.Write(date.Ticks);
		}

		/// <summary>
		/// BinaryWriter cannot write null, so a null string is written as the empty string.
		/// </summary>
		public void Marshal(string name, ref string txt)
		{
			bw.Write(txt ?? string.Empty);
		}

		public void Marshal(string name, ref int val)
		{
			bw.Write(val);
		}
	}
}
