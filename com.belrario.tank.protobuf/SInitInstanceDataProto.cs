/*
 * Carries two repeated lists of ChipDataProto, chipData and smallChipData, plus the required
 * instanceLeftTime int, in a protobuf-net message. Reading appends decoded entries to the two
 * existing lists and sets the int through its setter. Unknown fields end up in the extension
 * store.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SInitInstanceDataProto")]
    public class SInitInstanceDataProto : global::ProtoBuf.IExtensible
    {
        public SInitInstanceDataProto() {}
        
        /// <summary>
        /// The list is readonly with a getter only. protobuf-net adds into it, so merging a second
        /// message into the same object appends its entries after the current ones instead of
        /// replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> _chipData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"chipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData
        {
            get { return _chipData; }
        }
  
        /// <summary>
        /// Entries are written as repeated field 2, separately from field 1. The same ChipDataProto
        /// type lands in a different list depending only on the field number it arrived under.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> _smallChipData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
        [global::ProtoBuf.ProtoMember(2, Name=@"smallChipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> smallChipData
        {
            get { return _smallChipData; }
        }
  
        private int _instanceLeftTime;
        /// <summary>
        /// Required, so it is written even when it is 0. A negative value takes ten bytes as a
        /// TwosComplement varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"instanceLeftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int instanceLeftTime
        {
            get { return _instanceLeftTime; }
            set { _instanceLeftTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
