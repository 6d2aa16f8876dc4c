/*
 * Holds shareId, dayTimes, allTime and shareUrl as a protobuf-net message, all four marked
 * required under tags 1 to 4. No field has a DefaultValue, so the two ints are written on
 * serialization even when zero. Fields with unknown tags are kept in the extension object and
 * written back when the message is serialized again.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SShareInfoProto")]
  public class SShareInfoProto : global::ProtoBuf.IExtensible
  {
    public SShareInfoProto() {}
    
    /// <summary>
    /// Has no initializer, unlike the optional sid fields elsewhere, so this stays null until it is
    /// assigned or read from the wire.
    /// </summary>
    private string _shareId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"shareId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string shareId
    {
      get { return _shareId; }
      set { _shareId = value; }
    }
    private int _dayTimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dayTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dayTimes
    {
      get { return _dayTimes; }
      set { _dayTimes = value; }
    }
    private int _allTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"allTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int allTime
    {
      get { return _allTime; }
      set { _allTime = value; }
    }
    private string _shareUrl;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"shareUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string shareUrl
    {
      get { return _shareUrl; }
      set { _shareUrl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
