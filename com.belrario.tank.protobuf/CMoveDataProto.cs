/*
 * A protobuf-net contract for a move: an optional sid string at field 1, then five required ints,
 * targetX and targetY at fields 2 and 3, posX and posY at fields 4 and 5, and speedUp at field 6.
 * Each accessor only wraps its backing field, and protobuf-net matches the data by these field
 * numbers alone.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMoveDataProto")]
    public class CMoveDataProto : global::ProtoBuf.IExtensible
    {
        public CMoveDataProto() {}
        
        /// <summary>
        /// Starts as "" so an unset sid equals its DefaultValue and is left out when written.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// TwosComplement makes each int a plain varint: 300 takes two bytes, while any negative
        /// value takes ten.
        /// </summary>
        private int _targetX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetX
        {
            get { return _targetX; }
            set { _targetX = value; }
        }
        private int _targetY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetY
        {
            get { return _targetY; }
            set { _targetY = value; }
        }
        private int _posX;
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
        /// <summary>
        /// An int, not a bool, so any value round-trips; the contract gives no meaning to
        /// particular values.
        /// </summary>
        private int _speedUp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"speedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedUp
        {
            get { return _speedUp; }
            set { _speedUp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
