/*
 * A protobuf-net contract carrying one required string, beHiterSid, at field 1; unlike most
 * contracts here it has no optional sid member.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHitDataProto")]
    public class CHitDataProto : global::ProtoBuf.IExtensible
    {
        public CHitDataProto() {}
        
        private string _beHiterSid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beHiterSid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string beHiterSid
        {
            get { return _beHiterSid; }
            set { _beHiterSid = value; }
        }
        /// <summary>
        /// Storage for unknown fields, created by protobuf-net only when createIfMissing asks for
        /// it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
