/*
 * Wraps a single required string, sid, in a protobuf-net message, with an extension store for
 * unrecognised fields.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SRemoveDataProto")]
    public class SRemoveDataProto : global::ProtoBuf.IExtensible
    {
        public SRemoveDataProto() {}
        
        private string _sid;
        /// <summary>
        /// The string is written length-prefixed under field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
