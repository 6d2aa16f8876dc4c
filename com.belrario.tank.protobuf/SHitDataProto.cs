/*
 * Defines a protobuf-net message with two required string fields, tags 1 and 2, and a list of
 * ChipDataProto entries, tag 3. protobuf-net reads and writes it through these attributes, and the
 * extension hook keeps fields with unknown tags.
 */
namespace com.belrario.tank.protobuf
{
    /// <summary>
    /// Ruling on a ram, with the same sid pair as SBulletHitDataProto but without bullet id, death
    /// flag or weight.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SHitDataProto")]
    public class SHitDataProto : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both strings start null and the chip list starts empty.
        /// </summary>
        public SHitDataProto() {}
        
        private string _beHiterSid;
        /// <summary>
        /// The wire uses tag 1, not the name, so changing this number breaks data already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beHiterSid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string beHiterSid
        {
            get { return _beHiterSid; }
            set { _beHiterSid = value; }
        }
        private string _hiterSid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hiterSid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string hiterSid
        {
            get { return _hiterSid; }
            set { _hiterSid = value; }
        }
        /// <summary>
        /// Repeated field 3; empty writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> _chipData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
        /// <summary>
        /// There is no setter, so the deserializer adds entries to this list and callers should
        /// change the list instead of replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"chipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData
        {
            get { return _chipData; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The extension store is created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
