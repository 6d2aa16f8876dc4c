public sealed partial class PBMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes CSkinCHProto as field 1 (sid, length-delimited) and field 2 (skinId, varint),
    /// followed by any unknown fields kept from an earlier read. Read below must use the same field
    /// numbers and wire types, or the two sides stop agreeing on the bytes.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSkinCHProto message, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is handled here. A derived instance would need fields this method
        // does not write, so it throws rather than quietly dropping them.
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.CSkinCHProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSkinCHProto), ((object)message).GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            // A null or empty sid is left out entirely. On read the property then keeps whatever
            // value the instance already had.
            if (!(sid == ""))
            {
                // The header combines the field number and the wire type as (field << 3) | type,
                // so field 1 with type 2 is the single byte 0x0A. For example, sid "ab" is written
                // as 0A 02 61 62.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        int skinId = message.skinId;
        // skinId is written even when it is 0, so the receiver always sees field 2. A value of 5
        // becomes 10 05 (0x10 is (2 << 3) | 0).
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(skinId, writer);
        // Unknown fields captured by a previous Read go out after the known ones. Without this
        // call, a message that is read and then written again would lose them.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// If message is non-null, the stream is merged into it: fields present in the stream
    /// overwrite, and absent fields keep their current values. If message is null, an instance is
    /// created when it is first needed. The result is never null.
    /// </summary>
    private static com.belrario.tank.protobuf.CSkinCHProto Read(com.belrario.tank.protobuf.CSkinCHProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    // The instance is created lazily in every branch, so a caller-supplied message
                    // is never replaced.
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.CSkinCHProto created = new com.belrario.tank.protobuf.CSkinCHProto();
                        // The new instance is registered with the reader as soon as it exists,
                        // before any of its fields are set.
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    // Any field number other than 1 or 2 is stored as raw extension data, so Write
                    // can send it back unchanged.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)message);
                }
                else
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.CSkinCHProto created = new com.belrario.tank.protobuf.CSkinCHProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    // If field 2 occurs more than once in the stream, the last value wins.
                    int skinId = reader.ReadInt32();
                    message.skinId = skinId;
                }
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CSkinCHProto created = new com.belrario.tank.protobuf.CSkinCHProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                string sid = reader.ReadString();
                // A null result leaves the previous sid in place instead of overwriting it with
                // null.
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        // Empty input, with no fields at all, still yields a fresh instance carrying the type's
        // defaults.
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.CSkinCHProto created = new com.belrario.tank.protobuf.CSkinCHProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// CSkinViewProto carries only sid in field 1. An empty or null sid produces a message that
    /// holds nothing except the kept unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSkinViewProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.CSkinViewProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSkinViewProto), ((object)message).GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (!(sid == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// This Read follows the same merge and lazy-create rules as the CSkinCHProto Read. Only field
    /// 1 is known here.
    /// </summary>
    private static com.belrario.tank.protobuf.CSkinViewProto Read(com.belrario.tank.protobuf.CSkinViewProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Every field number except 1 goes to the extension data.
            if (field != 1)
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CSkinViewProto created = new com.belrario.tank.protobuf.CSkinViewProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)message);
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CSkinViewProto created = new com.belrario.tank.protobuf.CSkinViewProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.CSkinViewProto created = new com.belrario.tank.protobuf.CSkinViewProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// CTopEnterProto writes sid and stype, and leaves out each one when it holds its default.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CTopEnterProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.CTopEnterProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CTopEnterProto), ((object)message).GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        int stype = message.stype;
        // A stype of 0 is not written, so the reader cannot tell 0 apart from "not sent" and keeps
        // its existing value.
        if (stype != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(stype, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// Field 1 maps to sid and field 2 to stype. Every other field number is kept as extension
    /// data.
    /// </summary>
    private static com.belrario.tank.protobuf.CTopEnterProto Read(com.belrario.tank.protobuf.CTopEnterProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (field != 2)
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.CTopEnterProto created = new com.belrario.tank.protobuf.CTopEnterProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)message);
                }
                else
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.CTopEnterProto created = new com.belrario.tank.protobuf.CTopEnterProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    int stype = reader.ReadInt32();
                    message.stype = stype;
                }
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CTopEnterProto created = new com.belrario.tank.protobuf.CTopEnterProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.CTopEnterProto created = new com.belrario.tank.protobuf.CTopEnterProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// CUpDataTopProto always writes fields 2 to 6, even when they are zero. sid is skipped when it
    /// is null or empty, and rank is skipped when it is 0.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CUpDataTopProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.CUpDataTopProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CUpDataTopProto), ((object)message).GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        int hData = message.hData;
        // Field 2 with wire type 0 gives the tag byte 0x10. Fields 3 to 6 give 0x18, 0x20, 0x28
        // and 0x30.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(hData, writer);
        int wData = message.wData;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(wData, writer);
        long useTime = message.useTime;
        // useTime is a 64-bit varint, so the matching Read has to use ReadInt64. Reading it with
        // ReadInt32 would fail or truncate for large values.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt64(useTime, writer);
        int isfight = message.isfight;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(isfight, writer);
        int gameMode = message.gameMode;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(gameMode, writer);
        int rank = message.rank;
        // rank, unlike the other ints in this message, is dropped when it is 0. In that case its
        // tag 0x38 never appears.
        if (rank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// The nested ifs act as a switch on the field number. If a field is renumbered, the same
    /// number has to change here and in Write.
    /// </summary>
    private static com.belrario.tank.protobuf.CUpDataTopProto Read(com.belrario.tank.protobuf.CUpDataTopProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // One local holds every int32 field. Each branch assigns it before use, so no value
            // carries over from one field to the next.
            int value;
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if ((object)message == null)
                                        {
                                            com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                            message = created;
                                        }
                                        reader.AppendExtensionData((ProtoBuf.IExtensible)message);
                                    }
                                    else
                                    {
                                        if ((object)message == null)
                                        {
                                            com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                            message = created;
                                        }
                                        value = reader.ReadInt32();
                                        message.rank = value;
                                    }
                                }
                                else
                                {
                                    if ((object)message == null)
                                    {
                                        com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                        message = created;
                                    }
                                    value = reader.ReadInt32();
                                    message.gameMode = value;
                                }
                            }
                            else
                            {
                                if ((object)message == null)
                                {
                                    com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                    message = created;
                                }
                                value = reader.ReadInt32();
                                message.isfight = value;
                            }
                        }
                        else
                        {
                            if ((object)message == null)
                            {
                                com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                message = created;
                            }
                            // Field 4 is the only 64-bit field in this message.
                            long useTime = reader.ReadInt64();
                            message.useTime = useTime;
                        }
                    }
                    else
                    {
                        if ((object)message == null)
                        {
                            com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            message = created;
                        }
                        value = reader.ReadInt32();
                        message.wData = value;
                    }
                }
                else
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.hData = value;
                }
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.CUpDataTopProto created = new com.belrario.tank.protobuf.CUpDataTopProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// CViewRankProto has the same layout as CSkinViewProto: an optional sid in field 1, plus the
    /// kept unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CViewRankProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.CViewRankProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CViewRankProto), ((object)message).GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (!(sid == ""))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// Only field 1 is known. Anything else is stored so it can be written back.
    /// </summary>
    private static com.belrario.tank.protobuf.CViewRankProto Read(com.belrario.tank.protobuf.CViewRankProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CViewRankProto created = new com.belrario.tank.protobuf.CViewRankProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)message);
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.CViewRankProto created = new com.belrario.tank.protobuf.CViewRankProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.CViewRankProto created = new com.belrario.tank.protobuf.CViewRankProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// In MailDataMsgProto the strings are written whenever they are non-null, even when empty. An
    /// empty title therefore goes on the wire as 12 00 and reads back as "". This differs from sid
    /// in the skin and leaderboard messages, which is dropped when empty.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.MailDataMsgProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.MailDataMsgProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.MailDataMsgProto), ((object)message).GetType());
        }
        // id, gold, state and sendTime are written even when they are zero.
        int id = message.id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        string title = message.title;
        if (title != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        string content = message.content;
        if (content != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(content, writer);
        }
        int gold = message.gold;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
        string rewards = message.rewards;
        if (rewards != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(rewards, writer);
        }
        int state = message.state;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(state, writer);
        // sendTime is 64-bit and must be read with ReadInt64.
        long sendTime = message.sendTime;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt64(sendTime, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// Fields 1 to 7 map in the same order as in Write. Any other number is kept as extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.MailDataMsgProto Read(com.belrario.tank.protobuf.MailDataMsgProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if ((object)message == null)
                                        {
                                            com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                            message = created;
                                        }
                                        reader.AppendExtensionData((ProtoBuf.IExtensible)message);
                                    }
                                    else
                                    {
                                        if ((object)message == null)
                                        {
                                            com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                            message = created;
                                        }
                                        long sendTime = reader.ReadInt64();
                                        message.sendTime = sendTime;
                                    }
                                }
                                else
                                {
                                    if ((object)message == null)
                                    {
                                        com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                        message = created;
                                    }
                                    value = reader.ReadInt32();
                                    message.state = value;
                                }
                            }
                            else
                            {
                                if ((object)message == null)
                                {
                                    com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                    message = created;
                                }
                                string rewards = reader.ReadString();
                                if (rewards != null)
                                {
                                    message.rewards = rewards;
                                }
                            }
                        }
                        else
                        {
                            if ((object)message == null)
                            {
                                com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                message = created;
                            }
                            value = reader.ReadInt32();
                            message.gold = value;
                        }
                    }
                    else
                    {
                        if ((object)message == null)
                        {
                            com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            message = created;
                        }
                        string content = reader.ReadString();
                        if (content != null)
                        {
                            message.content = content;
                        }
                    }
                }
                else
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    string title = reader.ReadString();
                    if (title != null)
                    {
                        message.title = title;
                    }
                }
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                value = reader.ReadInt32();
                message.id = value;
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.MailDataMsgProto created = new com.belrario.tank.protobuf.MailDataMsgProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// In RankDataProto the three strings are written when non-null (including "") and the two ints
    /// are always written.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.RankDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.RankDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.RankDataProto), ((object)message).GetType());
        }
        string userName = message.userName;
        if (userName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(userName, writer);
        }
        string uin = message.uin;
        if (uin != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(uin, writer);
        }
        string picUrl = message.picUrl;
        if (picUrl != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(picUrl, writer);
        }
        // rank is written even when it is 0, unlike field 7 of CUpDataTopProto.
        int rank = message.rank;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
        int rankData = message.rankData;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rankData, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// One text local is shared by fields 1 to 3. Each branch reads it before assigning, so no
    /// value leaks from one field into another.
    /// </summary>
    private static com.belrario.tank.protobuf.RankDataProto Read(com.belrario.tank.protobuf.RankDataProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            string text;
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if ((object)message == null)
                                {
                                    com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                    message = created;
                                }
                                reader.AppendExtensionData((ProtoBuf.IExtensible)message);
                            }
                            else
                            {
                                if ((object)message == null)
                                {
                                    com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                    message = created;
                                }
                                value = reader.ReadInt32();
                                message.rankData = value;
                            }
                        }
                        else
                        {
                            if ((object)message == null)
                            {
                                com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                                message = created;
                            }
                            value = reader.ReadInt32();
                            message.rank = value;
                        }
                    }
                    else
                    {
                        if ((object)message == null)
                        {
                            com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                            message = created;
                        }
                        text = reader.ReadString();
                        if (text != null)
                        {
                            message.picUrl = text;
                        }
                    }
                }
                else
                {
                    if ((object)message == null)
                    {
                        com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                        ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                        message = created;
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        message.uin = text;
                    }
                }
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                text = reader.ReadString();
                if (text != null)
                {
                    message.userName = text;
                }
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.RankDataProto created = new com.belrario.tank.protobuf.RankDataProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Each chip is written as its own field-1 entry holding a length-prefixed sub-message.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.SaddChipDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.SaddChipDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SaddChipDataProto), ((object)message).GetType());
        }
        System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData = message.chipData;
        // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
        if (chipData != null)
        {
            System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> list = chipData;
            foreach (com.belrario.tank.protobuf.ChipDataProto chip in list)
            {
                // Message elements repeat the header once per item. They cannot use the packed
                // form.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                // StartSubItem and EndSubItem wrap the nested Write, so the element is preceded by
                // its byte length. Each StartSubItem must be matched by exactly one EndSubItem.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)chip, writer);
                Write(chip, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }

    /// <summary>
    /// Field 1 holds chip elements. Unknown fields are kept as extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.SaddChipDataProto Read(com.belrario.tank.protobuf.SaddChipDataProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.SaddChipDataProto created = new com.belrario.tank.protobuf.SaddChipDataProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                reader.AppendExtensionData((ProtoBuf.IExtensible)message);
            }
            else
            {
                if ((object)message == null)
                {
                    com.belrario.tank.protobuf.SaddChipDataProto created = new com.belrario.tank.protobuf.SaddChipDataProto();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData = message.chipData;
                if (chipData == null)
                {
                    chipData = new System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
                }
                // The current field number is captured so the loop below can keep consuming
                // entries while the same number repeats.
                int fieldNumber = reader.FieldNumber;
                // Runs of consecutive field-1 entries are read here in one pass. A later field-1
                // entry that is not adjacent comes back through the outer loop and re-enters this
                // branch.
                do
                {
                    System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> list = chipData;
                    // The sub-item token limits the reader to this element's length, so the nested
                    // Read stops at the element boundary instead of running into the next field.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes the nested Read create a new ChipDataProto for each
                    // element.
                    com.belrario.tank.protobuf.ChipDataProto chip = Read((com.belrario.tank.protobuf.ChipDataProto)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(chip);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        if ((object)message == null)
        {
            com.belrario.tank.protobuf.SaddChipDataProto created = new com.belrario.tank.protobuf.SaddChipDataProto();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// SBornDataProto writes sid and useName whenever they are non-null, and always writes the five
    /// int fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.SBornDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(com.belrario.tank.protobuf.SBornDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SBornDataProto), ((object)message).GetType());
        }
        string sid = message.sid;
        // Here sid is written even when it is empty, unlike the sid of the skin and leaderboard
        // messages.
        if (sid != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(sid, writer);
        }
        string useName = message.useName;
        if (useName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(useName, writer);
        }
        int weight = message.weight;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(weight, writer);
        int skinId = message.skinId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(skinId, writer);
        int x = message.x;
        // x and y are plain int32 varints. A negative coordinate is sign-extended and takes 10
        // bytes, so -1 becomes 28 followed by nine FF bytes and a 01.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(x, writer);
        int y = message.y;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(y, writer);
        int isAi = message.isAi;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
        ProtoBuf.ProtoWriter.WriteInt32(isAi, writer);
        // Unknown fields from an earlier read are written last, so they survive a read-and-write
        // round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)message, writer);
    }
}
