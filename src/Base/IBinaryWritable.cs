using System.IO;

namespace Base
{
    /// <summary>
    /// Object that Serializer can save and load in binary form.
    /// </summary>
    public interface IBinaryWritable
    {
        void Write(BinaryWriter a_writer);

        void Read(BinaryReader a_reader);
    }
}
