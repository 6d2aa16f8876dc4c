/*
 * A protobuf-net contract with an optional sid string at field 1 and a required int skinId at
 * field 2. Its layout matches CSkinCHProto exactly, so equal values produce equal bytes in both.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSkinBuyProto")]
    public class CSkinBuyProto : global::ProtoBuf.IExtensible
    {
        public CSkinBuyProto() {}
        
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private int _skinId;
        /// <summary>
        /// Required, so skinId is written even at 0, as a plain varint; a negative skinId costs ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
