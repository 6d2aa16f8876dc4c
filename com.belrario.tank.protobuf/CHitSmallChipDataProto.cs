/*
 * A protobuf-net contract with an optional sid string at field 1 and a required chipId string at
 * field 2. The same values give the same bytes as CHitChipDataProto, since the wire holds field
 * numbers and not type names.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CHitSmallChipDataProto")]
    public class CHitSmallChipDataProto : global::ProtoBuf.IExtensible
    {
        public CHitSmallChipDataProto() {}
        
        /// <summary>
        /// Set to "" so that an untouched sid matches its DefaultValue and is skipped on write.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private string _chipId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"chipId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chipId
        {
            get { return _chipId; }
            set { _chipId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
