/*
 * Pairs a required int, money, with a repeated list of SkinDataProto entries in one protobuf-net
 * message. Fields with unknown tags are kept in the extension object.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSkinViewProto")]
  public class SSkinViewProto : global::ProtoBuf.IExtensible
  {
    public SSkinViewProto() {}
    
    private int _money;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Readonly with a getter only: protobuf-net adds decoded tag 2 entries to this existing list,
    /// and an empty list writes nothing for tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SkinDataProto> _skinList = new global::System.Collections.Generic.List<SkinDataProto>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SkinDataProto> skinList
    {
      get { return _skinList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
