/*
 * Holds two optional strings, sid and chipId, in a protobuf-net message. Each field is written
 * only when its value differs from its declared default, and a reader that finds a field absent
 * keeps the initializer value.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SChipRemoveDataProto")]
    public class SChipRemoveDataProto : global::ProtoBuf.IExtensible
    {
        public SChipRemoveDataProto() {}
        
        /// <summary>
        /// The initializer and the DefaultValue attribute give the same value. A field that is
        /// skipped when writing therefore reads back equal to what was set: a value equal to the
        /// default is not written, and the reader keeps the initializer.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private string _chipId = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chipId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chipId
        {
            get { return _chipId; }
            set { _chipId = value; }
        }
        /// <summary>
        /// Lazily allocated store for unrecognised fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
