/*
 * Carries one message of two identifier strings and two pairs of integer coordinates, serialized
 * by protobuf-net using the ProtoMember tags as wire field numbers. sid is optional and left off
 * the wire when it equals "". bid and the four integers are marked required, so the integers are
 * written even when zero. Fields with unknown tags met while reading are kept in the extension
 * object, so they survive a read-and-write round trip.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSendBulletProto")]
  public class SSendBulletProto : global::ProtoBuf.IExtensible
  {
    public SSendBulletProto() {}
    
    /// <summary>
    /// Starts at "" to match the DefaultValue attribute, so a message that lacks tag 1 reads back
    /// as "" rather than null.
    /// </summary>
    private string _sid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private string _bid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bid
    {
      get { return _bid; }
      set { _bid = value; }
    }
    private int _posX;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative coordinate costs ten bytes on
    /// the wire; tags 4 to 6 behave the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posX
    {
      get { return _posX; }
      set { _posX = value; }
    }
    private int _posY;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posY
    {
      get { return _posY; }
      set { _posY = value; }
    }
    private int _tarX;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tarX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarX
    {
      get { return _tarX; }
      set { _tarX = value; }
    }
    private int _tarY;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"tarY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarY
    {
      get { return _tarY; }
      set { _tarY = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
