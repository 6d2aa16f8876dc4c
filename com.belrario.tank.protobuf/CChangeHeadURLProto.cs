/*
 * A protobuf-net contract with a single required string member, url, at field 1, whose accessor
 * only wraps its backing field.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CChangeHeadURLProto")]
    public class CChangeHeadURLProto : global::ProtoBuf.IExtensible
    {
        public CChangeHeadURLProto() {}
        
        /// <summary>
        /// No initial value, unlike the optional strings in the other contracts, so url stays null
        /// until assigned.
        /// </summary>
        private string _url;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
