/*
 * A protobuf-net contract with three string members: an optional sid at field 1 and required sex
 * and location at fields 2 and 3. The accessors only wrap backing fields, and no value is checked
 * or converted here.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CModifyInfoProto")]
    public class CModifyInfoProto : global::ProtoBuf.IExtensible
    {
        public CModifyInfoProto() {}
        
        /// <summary>
        /// Defaults to "" to agree with the DefaultValue attribute.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private string _sex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        /// <summary>
        /// Required like sex and, like it, null until assigned, as neither field has an initial
        /// value.
        /// </summary>
        private string _location;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
