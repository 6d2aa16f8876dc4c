/*
 * A protobuf-net contract with no members of its own; it serializes to zero bytes, apart from any
 * unknown fields kept in its extension object.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"COneKeyRemoveHadReadMailProto")]
    public class COneKeyRemoveHadReadMailProto : global::ProtoBuf.IExtensible
    {
        public COneKeyRemoveHadReadMailProto() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
