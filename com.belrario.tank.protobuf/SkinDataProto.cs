/*
 * Pairs a required skinId int with a required state int in a protobuf-net message, with an
 * extension store for unrecognised fields.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkinDataProto")]
    public class SkinDataProto : global::ProtoBuf.IExtensible
    {
        public SkinDataProto() {}
        
        private int _skinId;
        /// <summary>
        /// Both ints are plain varints, so values under 128 take one byte and negative values take
        /// ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skinId
        {
            get { return _skinId; }
            set { _skinId = value; }
        }
        private int _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
