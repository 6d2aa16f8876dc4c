/*
 * Holds uName, a 64-bit chTime and an int chState as a protobuf-net message with three required
 * fields. protobuf-net serializes them by field number, and any unrecognised fields are kept in
 * the extension store.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SChNameProto")]
    public class SChNameProto : global::ProtoBuf.IExtensible
    {
        public SChNameProto() {}
        
        private string _uName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uName
        {
            get { return _uName; }
            set { _uName = value; }
        }
        private long _chTime;
        /// <summary>
        /// The long is written as a 64-bit varint. Small positive values stay short, but a value at
        /// or above 2^63 / negative takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long chTime
        {
            get { return _chTime; }
            set { _chTime = value; }
        }
        private int _chState;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chState
        {
            get { return _chState; }
            set { _chState = value; }
        }
        /// <summary>
        /// Created on demand by Extensible.GetExtensionObject when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
