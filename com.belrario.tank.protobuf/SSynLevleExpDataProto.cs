/*
 * Carries two required ints, level and nowExp, as a protobuf-net message. Tags start at 2, so wire
 * field 1 has no member here. If a sender includes field 1, it is kept in the extension object
 * instead of being dropped.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSynLevleExpDataProto")]
  public class SSynLevleExpDataProto : global::ProtoBuf.IExtensible
  {
    public SSynLevleExpDataProto() {}
    
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _nowExp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nowExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nowExp
    {
      get { return _nowExp; }
      set { _nowExp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
