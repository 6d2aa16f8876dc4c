/*
 * Wraps a single required int, instanceId, in a protobuf-net message, with an extension store for
 * unrecognised fields.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SInstanceEndProto")]
    public class SInstanceEndProto : global::ProtoBuf.IExtensible
    {
        public SInstanceEndProto() {}
        
        private int _instanceId;
        /// <summary>
        /// Written as a plain varint. For example, 42 takes one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
