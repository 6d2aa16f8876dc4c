/*
 * Converts game network messages to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, with one static overload per message class. Each Write rejects
 * subclasses, emits the known members by field number and then appends any preserved unknown
 * fields. Each Read loops over field headers until the reader reports the end, creates the target
 * instance only when first needed, overwrites one member per header and stores unrecognised fields
 * as extension data, so a later Write sends them back out. The methods share no state beyond the
 * reader or writer passed in.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

sealed public partial class PBMessageSerializer : TypeModel {
    /// <summary>
    /// Reads one CloginProto. If the caller passes an existing instance, the data is merged into
    /// it; if obj is null, a new instance is created. ReadFieldHeader returns the next field
    /// number, and returns 0 at the end of the message, which ends the loop. Each of the eight
    /// string fields overwrites the current value, so if a field number appears twice, the later
    /// value wins. Fields absent from the input keep whatever obj already held.
    /// </summary>
    private static com.belrario.tank.protobuf.CloginProto Read(com.belrario.tank.protobuf.CloginProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    // The instance is created only when a first field arrives. NoteObject
                    // registers it with the reader right after construction, before any value is
                    // stored in it.
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // Only a non-null result replaces sid, so a null from the reader never clears
                    // a value already held by a merged obj. An empty string read from the wire is
                    // stored as it is.
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            // Fields 2 to 8 follow the same pattern as field 1, each mapping one wire field number
            // to one string member. Changing a case number changes the wire format, and messages
            // from the other side would then land in the wrong member or in extension data.
            case 2:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.did = value;
                    continue;
                }
            case 3:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.pid = value;
                    continue;
                }
            case 4:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.openId = value;
                    continue;
                }
            case 5:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.token = value;
                    continue;
                }
            case 6:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.nickName = value;
                    continue;
                }
            case 7:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.figureUrl = value;
                    continue;
                }
            case 8:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.extData = value;
                    continue;
                }
            // Any field number without a case, for example a field numbered 9, is kept rather than
            // dropped. The reader copies it into obj's extension data, where
            // ProtoWriter.AppendExtensionData can emit it again.
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CloginProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // obj is still null here only when the message held no fields at all, such as a
        // zero-length payload. The caller then gets a fresh instance with default values rather
        // than null.
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CloginProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }


    /// <summary>
    /// Writes sid, sex and location as length-delimited fields 1 to 3, then any stored unknown
    /// fields. obj must not be null, because GetType is called on it before anything else.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CModifyInfoProto obj, ProtoWriter writer) {
        // The exact-type check rejects subclasses. Only the three declared members would be
        // written, and any extra data on a derived type would be lost. ThrowUnexpectedSubtype
        // raises an error instead of writing a partial message.
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CModifyInfoProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CModifyInfoProto), obj.GetType());
        string sid = obj.sid;
        // sid is skipped when it is null or empty, so an empty sid and a missing one read back the
        // same way. For sid "ab", the bytes are tag 10 ((1 << 3) | 2), length 2, then the two
        // UTF-8 bytes.
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        string sex = obj.sex;
        // sex is skipped only when null. An empty string is still sent as tag 18 ((2 << 3) | 2)
        // followed by length 0, so the reader sees the field as present.
        if (sex != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(sex, writer);
        }
        string location = obj.location;
        // location follows the same null-only rule on field 3, tag 26. An empty location therefore
        // still costs two bytes on the wire.
        if (location != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(location, writer);
        }
        // Unknown fields kept from an earlier read are appended after the known ones. The reader
        // accepts fields in any order, so this choice only fixes the byte layout.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Uses the same merge-or-create loop as the CloginProto reader, with three string fields. A
    /// sent empty sex or location is stored as an empty string, while an absent one leaves the
    /// existing value untouched.
    /// </summary>
    private static com.belrario.tank.protobuf.CModifyInfoProto Read(com.belrario.tank.protobuf.CModifyInfoProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CModifyInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            case 2:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CModifyInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sex = value;
                    continue;
                }
            case 3:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CModifyInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.location = value;
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CModifyInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // As in the other readers, an input with no fields still yields a new default instance, so
        // callers never receive null from this method.
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CModifyInfoProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes sid when it is non-empty, then the five int fields unconditionally. Every call
    /// therefore sends all five numbers even when they are 0, which costs two bytes per zero field.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CMoveDataProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CMoveDataProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CMoveDataProto), obj.GetType());
        string sid = obj.sid;
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        // The ints are plain varints, not zigzag. A value of 5 takes one byte, while any negative
        // coordinate such as -1 takes ten bytes.
        // A varint header is (field << 3) | 0, so targetX on field 2 is tag byte 16.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        // Example: targetX = 300 is sent as 0xAC 0x02. The first byte holds the low seven bits
        // (44) with the continuation bit set, and the second holds 300 >> 7 = 2.
        ProtoWriter.WriteInt32(obj.targetX, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.targetY, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.posX, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.posY, writer);
        // speedUp is written as an int like the coordinates. A value of 1 costs two bytes: tag 48
        // ((6 << 3) | 0), then 0x01.
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.speedUp, writer);
        // Unknown fields stored on obj by an earlier Read are emitted after field 6.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the move message using the same merge-or-create loop. The int cases decode the varint
    /// directly, so a negative value written in ten bytes by Write above reads back as the same
    /// int.
    /// </summary>
    private static com.belrario.tank.protobuf.CMoveDataProto Read(com.belrario.tank.protobuf.CMoveDataProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            // This case ends with break instead of continue. Inside the switch, break leaves only
            // the switch, and nothing follows the switch in the loop body, so the next header is
            // read just as with continue. Because the case has no braces, its value variable is
            // scoped to the whole switch, so no other case here may declare a variable named
            // value.
            case 1:
                if (obj == null) {
                    obj = new com.belrario.tank.protobuf.CMoveDataProto();
                    ProtoReader.NoteObject(obj, reader);
                }
                string value = reader.ReadString();
                if (value != null)
                    obj.sid = value;
                break;

            case 2:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // A later occurrence of field 2 overwrites the earlier one, so the last
                    // targetX on the wire wins. Cases 3 to 6 behave the same for their own fields.
                    obj.targetX = reader.ReadInt32();
                    continue;
                }
            case 3:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.targetY = reader.ReadInt32();
                    continue;
                }
            case 4:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.posX = reader.ReadInt32();
                    continue;
                }
            case 5:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.posY = reader.ReadInt32();
                    continue;
                }
            case 6:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.speedUp = reader.ReadInt32();
                    continue;
                }
            // Field numbers above 6 or equal to 0 never reach a case. Numbers above 6 are
            // preserved in extension data instead of being skipped.
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CMoveDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CMoveDataProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The message declares no fields of its own, so Write emits only preserved extension data. An
    /// instance read from an empty payload writes zero bytes.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Every field number falls to default, so all incoming fields are kept as extension data.
    /// Nothing is lost when the same instance is written again.
    /// </summary>
    private static com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto Read(com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Like the message above, this type has no declared fields; only extension data is written,
    /// and a default instance produces an empty payload.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// All headers go to extension data. An empty input returns a new default instance.
    /// </summary>
    private static com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto Read(com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// id is always written on field 1 with tag 8, even when it is zero. For example, id 0 gives
    /// the two bytes 8, 0, and a negative id takes ten bytes after the tag.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CReadOneMailProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CReadOneMailProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CReadOneMailProto), obj.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.id, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads id from field 1 and keeps every other field as extension data. A message without an id
    /// field leaves id at its existing value, or at the default for a new instance.
    /// </summary>
    private static com.belrario.tank.protobuf.CReadOneMailProto Read(com.belrario.tank.protobuf.CReadOneMailProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CReadOneMailProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.id = reader.ReadInt32();
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CReadOneMailProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CReadOneMailProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes only sid, and only when it is neither null nor empty. A default instance with no
    /// extension data therefore produces an empty message.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CReBornpDataProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CReBornpDataProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CReBornpDataProto), obj.GetType());
        string sid = obj.sid;
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads sid from field 1 and preserves all other fields. A null string from the reader leaves
    /// sid unchanged.
    /// </summary>
    private static com.belrario.tank.protobuf.CReBornpDataProto Read(com.belrario.tank.protobuf.CReBornpDataProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CReBornpDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CReBornpDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CReBornpDataProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Another field-less message: Write emits only extension data, so the output length equals the
    /// size of whatever unknown fields were kept.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CRefreshAllMailProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CRefreshAllMailProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CRefreshAllMailProto), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// With no declared fields, every header goes to extension data. Reading then writing
    /// reproduces the incoming fields.
    /// </summary>
    private static com.belrario.tank.protobuf.CRefreshAllMailProto Read(com.belrario.tank.protobuf.CRefreshAllMailProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CRefreshAllMailProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CRefreshAllMailProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// sid and bid use different skip rules. An empty sid is dropped, but an empty bid is sent as
    /// tag 18 with length 0. The coordinates posX, posY, tarX and tarY on fields 3 to 6 are always
    /// written, zero included.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSendBulletProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CSendBulletProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSendBulletProto), obj.GetType());
        string sid = obj.sid;
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        string bid = obj.bid;
        if (bid != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(bid, writer);
        }
        // Example: posX = -1 is written as tag 24 followed by ten varint bytes, because the int is
        // widened to 64 bits before encoding.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.posX, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.posY, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.tarX, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.tarY, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the two strings and four ints by field number, in whatever order they arrive. Omitted
    /// fields keep obj's existing values, and unknown ones are preserved.
    /// </summary>
    private static com.belrario.tank.protobuf.CSendBulletProto Read(com.belrario.tank.protobuf.CSendBulletProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            case 2:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.bid = value;
                    continue;
                }
            case 3:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.posX = reader.ReadInt32();
                    continue;
                }
            case 4:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.posY = reader.ReadInt32();
                    continue;
                }
            case 5:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.tarX = reader.ReadInt32();
                    continue;
                }
            case 6:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.tarY = reader.ReadInt32();
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSendBulletProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CSendBulletProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes sid on field 1 only when it is non-empty, followed by any preserved unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CShareInfoProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CShareInfoProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CShareInfoProto), obj.GetType());
        string sid = obj.sid;
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads sid and keeps every other field as extension data. Input with no fields returns a
    /// fresh default instance.
    /// </summary>
    private static com.belrario.tank.protobuf.CShareInfoProto Read(com.belrario.tank.protobuf.CShareInfoProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CShareInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CShareInfoProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CShareInfoProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// No declared fields: only extension data is written, so a default instance yields an empty
    /// payload.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSignInDataProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CSignInDataProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSignInDataProto), obj.GetType());
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Every field goes to extension data. The method returns a new instance only when the caller
    /// passed null.
    /// </summary>
    private static com.belrario.tank.protobuf.CSignInDataProto Read(com.belrario.tank.protobuf.CSignInDataProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSignInDataProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CSignInDataProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes skinId on field 2 with tag 16, after the optional sid. For example, skinId 300
    /// becomes the bytes 16, 0xAC, 0x02, and skinId 0 is still written as 16, 0.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSkinBuyProto obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.CSkinBuyProto))
            ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSkinBuyProto), obj.GetType());
        string sid = obj.sid;
        if (sid != null && sid != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(sid, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.skinId, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads sid and skinId, which may arrive in either order because each header selects its own
    /// case. A repeated skinId field overwrites the earlier value.
    /// </summary>
    private static com.belrario.tank.protobuf.CSkinBuyProto Read(com.belrario.tank.protobuf.CSkinBuyProto obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
            case 1:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSkinBuyProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    string value = reader.ReadString();
                    if (value != null)
                        obj.sid = value;
                    continue;
                }
            case 2:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSkinBuyProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.skinId = reader.ReadInt32();
                    continue;
                }
            default:
                {
                    if (obj == null) {
                        obj = new com.belrario.tank.protobuf.CSkinBuyProto();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // Unrecognised fields are stored on obj rather than skipped, so the Write
                    // above appends them again after skinId.
                    reader.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        if (obj == null) {
            obj = new com.belrario.tank.protobuf.CSkinBuyProto();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
