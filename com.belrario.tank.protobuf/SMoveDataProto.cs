/*
 * Describes one movement update as a protobuf-net message. It has a required sid string and six
 * required ints: x, y, posX, posY, weight and speedUp. protobuf-net writes every field on each
 * serialization because all of them are required. When reading, it sets each field through its
 * setter by number and keeps unrecognised fields in the extension store.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SMoveDataProto")]
    public class SMoveDataProto : global::ProtoBuf.IExtensible
    {
        public SMoveDataProto() {}
        
        private string _sid;
        /// <summary>
        /// Field 1 is the only string in this message. It is written length-prefixed ahead of the
        /// ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private int _x;
        /// <summary>
        /// x and y (fields 2 and 3) are separate fields from posX and posY (fields 4 and 5). Each
        /// pair travels under its own numbers.
        /// </summary>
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
        private int _posX;
        /// <summary>
        /// TwosComplement makes negative posX or posY values cost ten bytes each on the wire, while
        /// values below 128 take one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private int _posY;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private int _weight;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        private int _speedUp;
        /// <summary>
        /// speedUp is an int, not a bool, so whatever int is set is written and read back as-is.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"speedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedUp
        {
            get { return _speedUp; }
            set { _speedUp = value; }
        }
        /// <summary>
        /// Store for fields that this type does not declare, created only on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
