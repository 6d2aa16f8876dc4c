/*
 * A protobuf-net contract whose only member is an optional sid string at field 1.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CShareInfoProto")]
    public class CShareInfoProto : global::ProtoBuf.IExtensible
    {
        public CShareInfoProto() {}
        
        /// <summary>
        /// The "" start agrees with DefaultValue(""), so an unset sid is omitted and the message
        /// serializes to no bytes.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// Backing store for unknown fields, created only when protobuf-net asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
