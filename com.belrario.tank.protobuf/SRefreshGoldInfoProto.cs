/*
 * Wraps a single required int, gold, in a protobuf-net message, with an extension store for
 * unrecognised fields.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SRefreshGoldInfoProto")]
    public class SRefreshGoldInfoProto : global::ProtoBuf.IExtensible
    {
        public SRefreshGoldInfoProto() {}
        
        private int _gold;
        /// <summary>
        /// Written even when 0 because it is required. A value of 1000 takes two varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
