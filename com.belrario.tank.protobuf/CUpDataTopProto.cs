/*
 * A protobuf-net contract with an optional sid string at field 1, required ints hData, wData,
 * isfight and gameMode at fields 2, 3, 5 and 6, a required long useTime at field 4, and an
 * optional int rank at field 7. Accessors only wrap backing fields, so nothing here ties the
 * values together or checks their ranges.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CUpDataTopProto")]
    public class CUpDataTopProto : global::ProtoBuf.IExtensible
    {
        public CUpDataTopProto() {}
        
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private int _hData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hData
        {
            get { return _hData; }
            set { _hData = value; }
        }
        private int _wData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int wData
        {
            get { return _wData; }
            set { _wData = value; }
        }
        /// <summary>
        /// A long, so values past the int range fit; as a TwosComplement varint it takes up to ten
        /// bytes.
        /// </summary>
        private long _useTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long useTime
        {
            get { return _useTime; }
            set { _useTime = value; }
        }
        /// <summary>
        /// Kept as an int rather than a bool, so the contract does not limit it to two values.
        /// </summary>
        private int _isfight;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isfight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isfight
        {
            get { return _isfight; }
            set { _isfight = value; }
        }
        private int _gameMode;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gameMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gameMode
        {
            get { return _gameMode; }
            set { _gameMode = value; }
        }
        private int _rank;
        /// <summary>
        /// Optional with a default of 0 that matches its initial value: a rank of 0 is left off the
        /// wire, and a message without field 7 reads back as 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
