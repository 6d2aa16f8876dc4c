/*
 * A protobuf-net contract with an optional sid string at field 1, a required bid string at field
 * 2, and four required ints: posX and posY at fields 3 and 4, and tarX and tarY at fields 5 and 6.
 * Accessors only wrap backing fields. The numbering differs from CBulletHitProto, where posX and
 * posY are fields 4 and 5, so the bytes of one contract do not map onto the other.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSendBulletProto")]
    public class CSendBulletProto : global::ProtoBuf.IExtensible
    {
        public CSendBulletProto() {}
        
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// Required with no initial value, so bid is null until assigned.
        /// </summary>
        private string _bid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private int _posX;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        private int _posY;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        /// <summary>
        /// Plain varints: a value of 1 takes one byte, a negative one ten.
        /// </summary>
        private int _tarX;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tarX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tarX
        {
            get { return _tarX; }
            set { _tarX = value; }
        }
        private int _tarY;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"tarY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tarY
        {
            get { return _tarY; }
            set { _tarY = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
