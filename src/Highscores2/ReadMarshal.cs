using System;

namespace Highscores2 {
    public class ReadMarshal : Marshal {
        private System.IO.BinaryReader td;
        public ReadMarshal(System.IO.BinaryReader br) {
            td = br;
        }
        public void Marshal(string name, ref DateTime date) {
            date = new DateTime(td.ReadInt64());
        }
        public void Marshal(string name, ref string txt) {
            txt = td.ReadString();
        }
        public void Marshal(string name, ref int val) {
            val = td.ReadInt32();
        }
    }
}
