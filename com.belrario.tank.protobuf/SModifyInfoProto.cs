/*
 * Holds two required strings, sex and location, in a protobuf-net message. Both are written on
 * every serialization, and unknown fields are kept in the extension store.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SModifyInfoProto")]
    public class SModifyInfoProto : global::ProtoBuf.IExtensible
    {
        public SModifyInfoProto() {}
        
        private string _sex;
        /// <summary>
        /// Field numbers 1 and 2 identify the values on the wire. Swapping them would make a peer
        /// read sex as location.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private string _location;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string location
        {
            get { return _location; }
            set { _location = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
