/*
 * Carries an optional bestN string and two required ints, bestW and errorCode, as one protobuf-net
 * message. Fields with unknown tags are kept in the extension object.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SUpDataTopProto")]
  public class SUpDataTopProto : global::ProtoBuf.IExtensible
  {
    public SUpDataTopProto() {}
    
    /// <summary>
    /// Because of DefaultValue(""), a bestN equal to "" is left off the wire, and the initializer
    /// makes a missing tag 1 read back as "", not null.
    /// </summary>
    private string _bestN = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bestN", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bestN
    {
      get { return _bestN; }
      set { _bestN = value; }
    }
    /// <summary>
    /// Marked required, so a zero bestW is still written.
    /// </summary>
    private int _bestW;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bestW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bestW
    {
      get { return _bestW; }
      set { _bestW = value; }
    }
    private int _errorCode;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int errorCode
    {
      get { return _errorCode; }
      set { _errorCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
