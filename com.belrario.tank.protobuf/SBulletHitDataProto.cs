/*
 * Reports a bullet hit as a protobuf-net message. It carries three required strings (beHiterSid,
 * hiterSid, bid), the dead flag as an int, a repeated list of ChipDataProto entries, and
 * beHiterWeight. While reading, protobuf-net fills the scalar properties through their setters and
 * appends each chip entry to the existing list. Unrecognised fields go to the extension store.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SBulletHitDataProto")]
    public class SBulletHitDataProto : global::ProtoBuf.IExtensible
    {
        public SBulletHitDataProto() {}
        
        private string _beHiterSid;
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
        private string _bid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private int _dead;
        /// <summary>
        /// dead is a plain int varint. Setting 1 writes one byte, and negative values take ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dead
        {
            get { return _dead; }
            set { _dead = value; }
        }
        /// <summary>
        /// The list is created once and is readonly, and the property has no setter. Callers
        /// therefore add or clear items instead of replacing the list, and protobuf-net appends
        /// decoded entries into this same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> _chipData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
        /// <summary>
        /// As a repeated field, it has no IsRequired flag. An empty list writes nothing, and each
        /// entry is written as its own length-prefixed field 5, so three chips produce three
        /// field-5 records.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"chipData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData
        {
            get { return _chipData; }
        }
        private int _beHiterWeight;
        /// <summary>
        /// Field 6 follows the list in number only. protobuf-net matches fields by number, so the
        /// order of fields on the wire does not affect which property is filled.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"beHiterWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beHiterWeight
        {
            get { return _beHiterWeight; }
            set { _beHiterWeight = value; }
        }
        /// <summary>
        /// Unknown fields read from the wire are stored here and written back when this object is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
