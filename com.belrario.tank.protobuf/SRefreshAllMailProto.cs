/*
 * Carries a repeated list of MailDataMsgProto, mailData, in a protobuf-net message. Decoded
 * entries are appended to the list the object already owns.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SRefreshAllMailProto")]
    public class SRefreshAllMailProto : global::ProtoBuf.IExtensible
    {
        public SRefreshAllMailProto() {}
        
        /// <summary>
        /// Readonly with no setter. A message with no mail entries leaves the list empty rather
        /// than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.belrario.tank.protobuf.MailDataMsgProto> _mailData = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.MailDataMsgProto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.belrario.tank.protobuf.MailDataMsgProto> mailData
        {
            get { return _mailData; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
