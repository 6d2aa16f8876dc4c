/*
 * Declares a protobuf-net message of two string fields under tags 1 and 2, plus an extension
 * object that holds any fields with unknown tags read from the wire.
 */
namespace com.belrario.tank.protobuf
{
  /// <summary>
  /// Small chip removal; both fields are optional with default "", so either one left at "" is
  /// not written at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SSmallChipRemoveDataProto")]
  public class SSmallChipRemoveDataProto : global::ProtoBuf.IExtensible
  {
    public SSmallChipRemoveDataProto() {}
    
    /// <summary>
    /// The "" initializer matches the DefaultValue attribute, so a missing tag 1 reads back as ""
    /// and not as null; chipId below works the same way.
    /// </summary>
    private string _sid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private string _chipId = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chipId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string chipId
    {
      get { return _chipId; }
      set { _chipId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
