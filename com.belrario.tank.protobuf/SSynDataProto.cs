/*
 * Carries a required sid string and three required ints, x, y and weight, as a protobuf-net
 * message under tags 1 to 4. The ints have no DefaultValue, so each is written even when zero.
 * Fields with unknown tags go into the extension object.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSynDataProto")]
  public class SSynDataProto : global::ProtoBuf.IExtensible
  {
    public SSynDataProto() {}
    
    private string _sid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private int _x;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint, so a negative x, y or weight takes ten
    /// bytes, while a value from 0 to 127 takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _weight;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
