/*
 * Carries four required ints, two required strings and two repeated lists of RankDataProto as one
 * protobuf-net message. The scalar fields use tags 1 to 6 and the lists use tags 7 and 8. Reading
 * fills the two lists in place. Fields with unknown tags are kept in the extension object.
 */
namespace com.belrario.tank.protobuf
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SViewRankProto")]
  public class SViewRankProto : global::ProtoBuf.IExtensible
  {
    public SViewRankProto() {}
    
    private int _myWRank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"myWRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myWRank
    {
      get { return _myWRank; }
      set { _myWRank = value; }
    }
    private int _myHRank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myHRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myHRank
    {
      get { return _myHRank; }
      set { _myHRank = value; }
    }
    private int _myMaxWeight;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"myMaxWeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myMaxWeight
    {
      get { return _myMaxWeight; }
      set { _myMaxWeight = value; }
    }
    private int _myMaxKill;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"myMaxKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myMaxKill
    {
      get { return _myMaxKill; }
      set { _myMaxKill = value; }
    }
    /// <summary>
    /// Sent as a string on the wire rather than as a number, and it has no initializer, so it stays
    /// null until it is assigned or read.
    /// </summary>
    private string _myGlobalWRankRate;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"myGlobalWRankRate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string myGlobalWRankRate
    {
      get { return _myGlobalWRankRate; }
      set { _myGlobalWRankRate = value; }
    }
    private string _myGlobalHRankRate;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"myGlobalHRankRate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string myGlobalHRankRate
    {
      get { return _myGlobalHRankRate; }
      set { _myGlobalHRankRate = value; }
    }
    /// <summary>
    /// Getter-only and readonly: protobuf-net adds each decoded tag 7 entry to this list, so
    /// merging a second message into an existing instance appends to the old entries instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankDataProto> _wRank = new global::System.Collections.Generic.List<RankDataProto>();
    [global::ProtoBuf.ProtoMember(7, Name=@"wRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankDataProto> wRank
    {
      get { return _wRank; }
    }
  
    /// <summary>
    /// Filled the same way from tag 8. wRank and hRank are separate lists, so one can be empty
    /// while the other is not, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankDataProto> _hRank = new global::System.Collections.Generic.List<RankDataProto>();
    [global::ProtoBuf.ProtoMember(8, Name=@"hRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankDataProto> hRank
    {
      get { return _hRank; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
