/*
 * A protobuf-net contract with no declared members; its serialized form is empty apart from any
 * unknown fields its extension object has kept.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CRefreshAllMailProto")]
    public class CRefreshAllMailProto : global::ProtoBuf.IExtensible
    {
        public CRefreshAllMailProto() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
