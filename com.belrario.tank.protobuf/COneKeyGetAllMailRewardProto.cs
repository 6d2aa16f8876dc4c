/*
 * A protobuf-net contract with no declared members, so an instance serializes to an empty message
 * unless its extension object holds unknown fields read earlier.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"COneKeyGetAllMailRewardProto")]
    public class COneKeyGetAllMailRewardProto : global::ProtoBuf.IExtensible
    {
        public COneKeyGetAllMailRewardProto() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
