/*
 * Wraps one required MailDataMsgProto, mailData, in a protobuf-net message, with an extension
 * store for unrecognised fields.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SReadOneMailProto")]
    public class SReadOneMailProto : global::ProtoBuf.IExtensible
    {
        public SReadOneMailProto() {}
        
        private com.belrario.tank.protobuf.MailDataMsgProto _mailData;
        /// <summary>
        /// The nested message is written as a length-prefixed submessage under field 1. When
        /// reading, it is built as a new MailDataMsgProto and assigned through the setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.belrario.tank.protobuf.MailDataMsgProto mailData
        {
            get { return _mailData; }
            set { _mailData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
