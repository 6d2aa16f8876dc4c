/*
 * Wraps a single MailDataMsgProto as required field 1 of a protobuf-net message, so the nested
 * mail data travels as a length-delimited submessage. Fields with unknown tags are kept in the
 * extension object, which protobuf-net creates only when createIfMissing is true.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSendNewMailProto")]
  public class SSendNewMailProto : global::ProtoBuf.IExtensible
  {
    public SSendNewMailProto() {}
    
    private MailDataMsgProto _mailData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mailData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MailDataMsgProto mailData
    {
      get { return _mailData; }
      set { _mailData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
