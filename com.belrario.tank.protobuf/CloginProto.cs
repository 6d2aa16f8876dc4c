/*
 * A protobuf-net message of eight strings: sid, nickName and extData are optional with "" as
 * default, and did, pid, openId, token and figureUrl are required. protobuf-net maps each property
 * to its tag and does all reading and writing, so the class holds only storage.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CloginProto")]
    public class CloginProto : global::ProtoBuf.IExtensible
    {
        public CloginProto() {}
        
        /// <summary>
        /// Each optional field starts at the same "" as its DefaultValue, so a value of "" is left
        /// off the wire and a reader that never sees the tag still finds "" rather than null.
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
        /// Required fields have no initializer and start as null; being required, they are written
        /// even when they hold their default, e.g. token = "" still goes out as tag 5 with length
        /// zero.
        /// </summary>
        private string _did;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"did", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string did
        {
            get { return _did; }
            set { _did = value; }
        }
        private string _pid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private string _openId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"openId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string openId
        {
            get { return _openId; }
            set { _openId = value; }
        }
        private string _token;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private string _nickName = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        private string _figureUrl;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"figureUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string figureUrl
        {
            get { return _figureUrl; }
            set { _figureUrl = value; }
        }
        private string _extData = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"extData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string extData
        {
            get { return _extData; }
            set { _extData = value; }
        }
        /// <summary>
        /// Holds the bytes of any tag this contract does not list. GetExtensionObject creates it
        /// only when createIfMissing is true, so unknown fields from a newer sender are kept and
        /// written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
