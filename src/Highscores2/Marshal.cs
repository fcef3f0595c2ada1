/*
 * One routine per field type, all named Marshal, that Highscore.MarshalThrough calls for each of
 * its fields in a fixed order. Every value is passed by ref, so an implementation can either read
 * a value into the record (ReadMarshal) or write the record's value out (WriteMarshal). The name
 * argument identifies the field; the binary implementations ignore it and rely on the order.
 */
using System;

namespace Highscores2
{
	public interface Marshal
	{
		void Marshal(string name, ref DateTime value);
		void Marshal(string name, ref string value);
		void Marshal(string name, ref int value);
	}
}
