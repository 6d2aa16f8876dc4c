/*
 * A protobuf-net contract with two optional members: a sid string at field 1 and an int stype at
 * field 2.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CTopEnterProto")]
    public class CTopEnterProto : global::ProtoBuf.IExtensible
    {
        public CTopEnterProto() {}
        
        /// <summary>
        /// Starts as "" to match DefaultValue, so an unset sid is not written.
        /// </summary>
        private string _sid = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private int _stype;
        /// <summary>
        /// DefaultValue(default(int)) is 0, which is also the field's initial value, so an stype of
        /// 0 is not written and reads back as 0 when the field is absent.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stype
        {
            get { return _stype; }
            set { _stype = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
