/*
 * Reads one record's fields from a BinaryReader in call order, matching WriteMarshal: a date from
 * Int64 ticks, a length-prefixed string, an Int32. Names are ignored.
 */
using System;

namespace Highscores2 {
    public class ReadMarshal : Marshal {
        private System.IO.BinaryReader reader;
        public ReadMarshal(System.IO.BinaryReader br) {
            reader = br;
        }
        public void Marshal(string name, ref DateTime date) {
            date = new DateTime(reader.ReadInt64());
        }
        public void Marshal(string name, ref string txt) {
            txt = reader.ReadString();
        }
        public void Marshal(string name, ref int val) {
            val = reader.ReadInt32();
        }
    }
}
