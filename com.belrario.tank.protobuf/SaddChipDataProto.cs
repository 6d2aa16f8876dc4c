/*
 * Carries a repeated list of ChipDataProto, chipData, in a protobuf-net message. protobuf-net
 * appends each decoded entry to the existing list.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaddChipDataProto")]
    public class SaddChipDataProto : global::ProtoBuf.IExtensible
    {
        public SaddChipDataProto() {}
        
        /// <summary>
        /// Created once per object with no setter. Callers add entries to this instance, and an
        /// empty list writes no bytes for field 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> _chipData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"chipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData
        {
            get { return _chipData; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
