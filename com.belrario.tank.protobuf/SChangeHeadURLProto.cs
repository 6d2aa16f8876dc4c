/*
 * Pairs a bool result with a url string in a protobuf-net message. Both fields are required, so
 * both are written on every serialization, even when result is false.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SChangeHeadURLProto")]
    public class SChangeHeadURLProto : global::ProtoBuf.IExtensible
    {
        public SChangeHeadURLProto() {}
        
        private bool _result;
        /// <summary>
        /// The bool is encoded as a varint of 0 or 1, taking one byte in each case.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _url;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// Unrecognised fields are held here so that a read followed by a write keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
