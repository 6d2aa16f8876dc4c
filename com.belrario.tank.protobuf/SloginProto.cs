/*
 * Carries a large set of values in one protobuf-net message. Fields 1 to 16 are required: strings,
 * ints, a 64-bit chTime and a nested SignInMsgDataProto. Fields 17 to 20 are optional, each paired
 * with a DefaultValue so it is written only when it differs from that default. When reading,
 * protobuf-net sets each property by field number, and the optional fields keep their initializer
 * values when absent. Unrecognised fields are kept in the extension store and written back on the
 * next serialization.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SloginProto")]
    public class SloginProto : global::ProtoBuf.IExtensible
    {
        public SloginProto() {}
        
        private string _sid;
        /// <summary>
        /// Required string fields are written on every serialization. sid, userName and uName are
        /// separate fields 1, 4 and 5, so each needs its own value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private int _maxWeight;
        /// <summary>
        /// maxWeight and maxKill are plain TwosComplement varints. For example, 150 takes two
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxWeight
        {
            get { return _maxWeight; }
            set { _maxWeight = value; }
        }
        private int _maxKill;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxKill
        {
            get { return _maxKill; }
            set { _maxKill = value; }
        }
        private string _userName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _uName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"uName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uName
        {
            get { return _uName; }
            set { _uName = value; }
        }
        private long _chTime;
        /// <summary>
        /// The 64-bit varint uses up to ten bytes, and any negative value takes exactly ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"chTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long chTime
        {
            get { return _chTime; }
            set { _chTime = value; }
        }
        private string _wRank;
        /// <summary>
        /// wRank and hRank are strings, not ints, so whatever text is set is carried unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"wRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string wRank
        {
            get { return _wRank; }
            set { _wRank = value; }
        }
        private string _hRank;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string hRank
        {
            get { return _hRank; }
            set { _hRank = value; }
        }
        private int _skin;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"skin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skin
        {
            get { return _skin; }
            set { _skin = value; }
        }
        private int _money;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        private int _inherit;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"inherit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inherit
        {
            get { return _inherit; }
            set { _inherit = value; }
        }
        private string _sex;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private string _location;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string location
        {
            get { return _location; }
            set { _location = value; }
        }
        private string _bestN;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"bestN", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bestN
        {
            get { return _bestN; }
            set { _bestN = value; }
        }
        private int _bestW;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"bestW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bestW
        {
            get { return _bestW; }
            set { _bestW = value; }
        }
        private com.belrario.tank.protobuf.SignInMsgDataProto _signInData;
        /// <summary>
        /// The nested SignInMsgDataProto is written length-prefixed under field 16. When reading, a
        /// new instance is assigned through this setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"signInData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.belrario.tank.protobuf.SignInMsgDataProto signInData
        {
            get { return _signInData; }
            set { _signInData = value; }
        }
        private int _isCreateTime;
        /// <summary>
        /// Optional with a default of 0. protobuf-net skips writing 0, so a reader cannot tell a
        /// stored 0 from a missing field 17; both read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isCreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isCreateTime
        {
            get { return _isCreateTime; }
            set { _isCreateTime = value; }
        }
        /// <summary>
        /// The initializer matches the DefaultValue. When this field is skipped on write, the
        /// reader's object already holds the same value.
        /// </summary>
        private string _createTime = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        /// <summary>
        /// Same pattern as createTime: the field is written only when it differs from the
        /// initializer, and it is left at the initializer value when absent.
        /// </summary>
        private string _uuid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uuid
        {
            get { return _uuid; }
            set { _uuid = value; }
        }
        /// <summary>
        /// Optional here, unlike the required picUrl in RankDataProto. It is omitted from the wire
        /// when it equals its default.
        /// </summary>
        private string _picUrl = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"picUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string picUrl
        {
            get { return _picUrl; }
            set { _picUrl = value; }
        }
        /// <summary>
        /// Lazily created store for fields this class does not declare. It lets unknown fields from
        /// a newer peer survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
