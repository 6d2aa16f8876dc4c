/*
 * Holds a required bool, todayIsSign, and a required int, monthSignDays, in a protobuf-net
 * message. The same type is carried inside SloginProto as its signInData field.
 */
namespace com.belrario.tank.protobuf
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SignInMsgDataProto")]
    public class SignInMsgDataProto : global::ProtoBuf.IExtensible
    {
        public SignInMsgDataProto() {}
        
        private bool _todayIsSign;
        /// <summary>
        /// Encoded as a one-byte varint, 0 or 1. It is written even when false because it is
        /// required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"todayIsSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool todayIsSign
        {
            get { return _todayIsSign; }
            set { _todayIsSign = value; }
        }
        private int _monthSignDays;
        /// <summary>
        /// A count such as 20 fits in one varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"monthSignDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monthSignDays
        {
            get { return _monthSignDays; }
            set { _monthSignDays = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
