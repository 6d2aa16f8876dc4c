/*
 * A protobuf-net message carrying chipId as a string and x, y and weight as 32-bit integers, all
 * required, under tags 1 to 4. Both sides match fields by these tag numbers rather than by name,
 * so renumbering a member breaks exchange with the peer.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChipDataProto")]
    public class ChipDataProto : global::ProtoBuf.IExtensible
    {
        public ChipDataProto() {}
        
        private string _chipId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chipId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chipId
        {
            get { return _chipId; }
            set { _chipId = value; }
        }
        /// <summary>
        /// TwosComplement writes a plain varint: 0 to 127 takes one byte, but a negative value such
        /// as x = -1 takes ten bytes on the wire.
        /// </summary>
        private int _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _weight;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
