/*
 * A protobuf-net contract that declares no fields, so a new instance serializes to an empty
 * message; only unknown fields kept from a read add bytes.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSignInDataProto")]
    public class CSignInDataProto : global::ProtoBuf.IExtensible
    {
        public CSignInDataProto() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
