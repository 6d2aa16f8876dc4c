/*
 * Describes a spawn entry as a protobuf-net message: two strings (sid and useName) followed by
 * five required ints (weight, skinId, x, y, isAi). Values flow in and out only through the
 * property setters and getters, which protobuf-net calls by field number. Unknown fields are
 * parked in the extension store and written back on the next serialization.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SBornDataProto")]
    public class SBornDataProto : global::ProtoBuf.IExtensible
    {
        public SBornDataProto() {}
        
        private string _sid;
        /// <summary>
        /// Fields 1 and 2 are strings written length-prefixed in UTF-8. The property is spelled
        /// useName, not userName, and the field number, not the spelling, is what any peer must
        /// agree on.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private string _useName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"useName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string useName
        {
            get { return _useName; }
            set { _useName = value; }
        }
        private int _weight;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        private int _skinId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }
        private int _x;
        /// <summary>
        /// x and y use TwosComplement varints: a coordinate of 100 takes one byte, 300 takes two,
        /// and any negative coordinate takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _isAi;
        /// <summary>
        /// isAi is an int rather than a bool, so any int value passes through unchanged. For
        /// example, 2 is written and read back as 2, not collapsed to true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isAi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isAi
        {
            get { return _isAi; }
            set { _isAi = value; }
        }
        /// <summary>
        /// The lazily created unknown-field store. It stays null until protobuf-net reads an
        /// unrecognised field or a caller passes createIfMissing as true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
