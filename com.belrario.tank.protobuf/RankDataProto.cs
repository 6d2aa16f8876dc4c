/*
 * Carries one ranking record as a protobuf-net message with five required fields: three strings
 * (userName, uin, picUrl) and two ints (rank, rankData). The serializer reads and writes each
 * property by its field number. Any field numbers it does not recognise while reading are kept
 * through the IExtensible member, so they are written back out on the next serialization.
 */
namespace com.belrario.tank.protobuf
{
    /// <summary>
    /// The contract Name is used when protobuf-net exports or matches a schema. The bytes on the
    /// wire carry only field numbers, never this name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankDataProto")]
    public class RankDataProto : global::ProtoBuf.IExtensible
    {
        public RankDataProto() {}
        
        private string _userName;
        /// <summary>
        /// Only the number 1 goes on the wire. Renaming the property keeps the format compatible,
        /// but changing the number breaks it. IsRequired makes protobuf-net write the field even
        /// when it holds its default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _uin;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        private string _picUrl;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"picUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string picUrl
        {
            get { return _picUrl; }
            set { _picUrl = value; }
        }
        private int _rank;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. A rank of 5 takes one byte, but any
        /// negative value, such as -1, takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _rankData;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rankData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankData
        {
            get { return _rankData; }
            set { _rankData = value; }
        }
        /// <summary>
        /// Holds fields that were read but not recognised. Extensible.GetExtensionObject creates
        /// this store only when createIfMissing is true; otherwise it returns whatever is held,
        /// which may be null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
