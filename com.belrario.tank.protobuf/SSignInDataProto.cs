/*
 * Wraps one SignInMsgDataProto as required field 1, which protobuf-net writes as a nested
 * length-delimited message. Fields with unknown tags are kept in the extension object, so they are
 * written back when the message is serialized again.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSignInDataProto")]
  public class SSignInDataProto : global::ProtoBuf.IExtensible
  {
    public SSignInDataProto() {}
    
    private SignInMsgDataProto _signInData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"signInData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SignInMsgDataProto signInData
    {
      get { return _signInData; }
      set { _signInData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
