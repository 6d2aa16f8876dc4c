public sealed partial class PBMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes a CSkinCHProto as protobuf fields in ascending field-number order. sid goes out as
    /// field 1 and skinId as field 2, followed by any unknown fields kept from an earlier read. The
    /// message must be non-null, because GetType is called on it before anything else.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSkinCHProto message, ProtoBuf.ProtoWriter writer)
    {
        // An exact type match is required, so a subclass instance makes ThrowUnexpectedSubtype
        // throw rather than being written with only the base fields.
        if (message.GetType() != typeof(com.belrario.tank.protobuf.CSkinCHProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSkinCHProto), message.GetType());
        }
        // sid is left off the wire when it is null or empty. On decode, an absent field 1 leaves
        // sid at whatever the target instance already holds.
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                // The header for field 1 with the String wire type is the single tag byte (1 << 3)
                // | 2 = 0x0A, followed by a length prefix and the UTF-8 bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        // skinId is written even when it is zero, unlike sid. A value of 0 still costs the two
        // bytes 0x10 0x00, and a negative value takes ten varint bytes because Int32 is
        // sign-extended to 64 bits.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.skinId, writer);
        // Unknown fields captured into the message's extension data by an earlier Read are written
        // back after the known fields, so a decode/encode round trip does not drop them.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes fields into message, or into a fresh instance when message is null. When an existing
    /// instance is passed in, it is merged into: fields present on the wire overwrite, and absent
    /// ones keep their current values.
    /// </summary>
    private static com.belrario.tank.protobuf.CSkinCHProto Read(com.belrario.tank.protobuf.CSkinCHProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item scope, which is
        // the only exit from this loop. Any positive value is a field number to dispatch on.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The nested ifs act as a switch on field number: 1 is sid, 2 is skinId, and anything
            // else is treated as unknown.
            if (field != 1)
            {
                if (field != 2)
                {
                    // The instance is created lazily, on the first field of any kind, so a
                    // caller-supplied message is never replaced. NoteObject registers the new
                    // instance with the reader before any of its fields are read.
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.CSkinCHProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // Unknown fields are stored in the message's extension data instead of being
                    // skipped. This lets the matching Write emit them again.
                    reader.AppendExtensionData(message);
                }
                else
                {
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.CSkinCHProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // If field 2 appears more than once, each read overwrites the previous one, so
                    // the last occurrence wins.
                    message.skinId = reader.ReadInt32();
                }
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CSkinCHProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // A null result from ReadString leaves the existing sid untouched; only a non-null
                // string is assigned.
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        // For empty input the loop never runs, yet a new instance is still created and registered.
        // As a result, a null return is not possible when message was null.
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.CSkinCHProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a CSkinViewProto whose only known field is sid (field 1), skipped when null or
    /// empty, and then appends any preserved unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CSkinViewProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.CSkinViewProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CSkinViewProto), message.GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        // Anything beyond sid that was read into extension data is re-emitted here unchanged.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a CSkinViewProto using the same lazy-create-and-merge pattern as the other Read
    /// methods. Field 1 fills sid, and every other field number goes to extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.CSkinViewProto Read(com.belrario.tank.protobuf.CSkinViewProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                // Any field number other than 1 reaches this branch, including numbers that other
                // message types in this class treat as known.
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CSkinViewProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                reader.AppendExtensionData(message);
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CSkinViewProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // The string is assigned only when non-null. A repeated field 1 replaces the
                // earlier value.
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        // A message with no fields at all still yields a registered, default-constructed
        // CSkinViewProto.
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.CSkinViewProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a CTopEnterProto: sid as field 1 and stype as field 2, each omitted when at its
    /// empty or zero value, then any preserved unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CTopEnterProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.CTopEnterProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CTopEnterProto), message.GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        // Unlike skinId in CSkinCHProto, stype is skipped when it equals 0. For example, stype 0
        // writes nothing for field 2, while stype 3 writes the bytes 0x10 0x03.
        int stype = message.stype;
        if (stype != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(stype, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a CTopEnterProto by dispatching on field numbers 1 and 2. Everything else is kept as
    /// extension data, and the target is created on first need.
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
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.CTopEnterProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.AppendExtensionData(message);
                }
                else
                {
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.CTopEnterProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // When field 2 is absent from the input, stype keeps the value it had on the
                    // instance before decoding.
                    message.stype = reader.ReadInt32();
                }
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CTopEnterProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        // Reached after the end-of-scope header. It guarantees a non-null result even for
        // zero-length input.
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.CTopEnterProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a CUpDataTopProto with seven known fields in ascending order. sid and rank are
    /// conditional; fields 2 through 6 are always written.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CUpDataTopProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.CUpDataTopProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CUpDataTopProto), message.GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        // hData and wData are written as fields 2 and 3 regardless of value. Zero therefore costs
        // two bytes each, and negatives cost eleven bytes each (one tag byte plus ten varint
        // bytes).
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.hData, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.wData, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        // useTime is a 64-bit varint, so it uses WriteInt64 here and must be read back with
        // ReadInt64 in the matching Read.
        ProtoBuf.ProtoWriter.WriteInt64(message.useTime, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.isfight, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.gameMode, writer);
        // rank is the only integer here skipped at zero. A decoder that does not see field 7
        // leaves rank at its prior value, while fields 2 to 6 are always present in output from
        // this method.
        int rank = message.rank;
        if (rank != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a CUpDataTopProto through a seven-deep chain of field-number tests, one branch per
    /// known field, each creating the instance on demand. Fields may arrive in any order because
    /// every header is dispatched on its own.
    /// </summary>
    private static com.belrario.tank.protobuf.CUpDataTopProto Read(com.belrario.tank.protobuf.CUpDataTopProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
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
                                    // Field 7 is the last known number. Anything that fails all
                                    // seven tests, including field numbers above 7, falls through
                                    // to extension data.
                                    if (field != 7)
                                    {
                                        if (message == null)
                                        {
                                            message = new com.belrario.tank.protobuf.CUpDataTopProto();
                                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                                        }
                                        // Unknown fields are preserved on the instance so Write
                                        // can append them again.
                                        reader.AppendExtensionData(message);
                                    }
                                    else
                                    {
                                        if (message == null)
                                        {
                                            message = new com.belrario.tank.protobuf.CUpDataTopProto();
                                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                                        }
                                        // rank is assigned from field 7 whenever it appears,
                                        // including an explicit 0 sent by another encoder.
                                        message.rank = reader.ReadInt32();
                                    }
                                }
                                else
                                {
                                    if (message == null)
                                    {
                                        message = new com.belrario.tank.protobuf.CUpDataTopProto();
                                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                                    }
                                    message.gameMode = reader.ReadInt32();
                                }
                            }
                            else
                            {
                                if (message == null)
                                {
                                    message = new com.belrario.tank.protobuf.CUpDataTopProto();
                                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                                }
                                message.isfight = reader.ReadInt32();
                            }
                        }
                        else
                        {
                            if (message == null)
                            {
                                message = new com.belrario.tank.protobuf.CUpDataTopProto();
                                ProtoBuf.ProtoReader.NoteObject(message, reader);
                            }
                            // Field 4 is decoded as Int64 to match the WriteInt64 used for
                            // useTime.
                            message.useTime = reader.ReadInt64();
                        }
                    }
                    else
                    {
                        if (message == null)
                        {
                            message = new com.belrario.tank.protobuf.CUpDataTopProto();
                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                        }
                        message.wData = reader.ReadInt32();
                    }
                }
                else
                {
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.CUpDataTopProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.hData = reader.ReadInt32();
                }
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CUpDataTopProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.CUpDataTopProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        // The returned instance is the caller's message when one was supplied; otherwise it is the
        // one created lazily above.
        return message;
    }

    /// <summary>
    /// Encodes a CViewRankProto, which carries sid alone as field 1 (omitted when null or empty),
    /// plus any preserved unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.CViewRankProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.CViewRankProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CViewRankProto), message.GetType());
        }
        string sid = message.sid;
        if (sid != null)
        {
            if (sid != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(sid, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a CViewRankProto. Field 1 sets sid, and every other field is appended to extension
    /// data.
    /// </summary>
    private static com.belrario.tank.protobuf.CViewRankProto Read(com.belrario.tank.protobuf.CViewRankProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CViewRankProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                reader.AppendExtensionData(message);
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.CViewRankProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                string sid = reader.ReadString();
                if (sid != null)
                {
                    message.sid = sid;
                }
            }
        }
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.CViewRankProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a MailDataMsgProto: id, gold, state and sendTime always, and title, content and
    /// rewards whenever they are non-null.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.MailDataMsgProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.MailDataMsgProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.MailDataMsgProto), message.GetType());
        }
        // id is written even when 0, so field 1 is always present in the output.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.id, writer);
        // The string fields here are tested only for null. An empty title still produces the two
        // bytes 0x12 0x00 (tag for field 2, zero length), unlike sid in the skin and top messages.
        string title = message.title;
        if (title != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(title, writer);
        }
        string content = message.content;
        if (content != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(content, writer);
        }
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.gold, writer);
        string rewards = message.rewards;
        if (rewards != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(rewards, writer);
        }
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.state, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        // sendTime is a 64-bit varint on field 7. Its tag byte is (7 << 3) | 0 = 0x38.
        ProtoBuf.ProtoWriter.WriteInt64(message.sendTime, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a MailDataMsgProto by dispatching fields 1 to 7 to their members, creating the
    /// instance on first use. Unrecognised numbers are retained as extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.MailDataMsgProto Read(com.belrario.tank.protobuf.MailDataMsgProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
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
                                        if (message == null)
                                        {
                                            message = new com.belrario.tank.protobuf.MailDataMsgProto();
                                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                                        }
                                        reader.AppendExtensionData(message);
                                    }
                                    else
                                    {
                                        if (message == null)
                                        {
                                            message = new com.belrario.tank.protobuf.MailDataMsgProto();
                                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                                        }
                                        // Field 7 is read with ReadInt64, matching how sendTime is
                                        // written.
                                        message.sendTime = reader.ReadInt64();
                                    }
                                }
                                else
                                {
                                    if (message == null)
                                    {
                                        message = new com.belrario.tank.protobuf.MailDataMsgProto();
                                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                                    }
                                    message.state = reader.ReadInt32();
                                }
                            }
                            else
                            {
                                if (message == null)
                                {
                                    message = new com.belrario.tank.protobuf.MailDataMsgProto();
                                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                                }
                                // A non-null rewards string replaces the current value; a null one
                                // leaves it as it was.
                                string rewards = reader.ReadString();
                                if (rewards != null)
                                {
                                    message.rewards = rewards;
                                }
                            }
                        }
                        else
                        {
                            if (message == null)
                            {
                                message = new com.belrario.tank.protobuf.MailDataMsgProto();
                                ProtoBuf.ProtoReader.NoteObject(message, reader);
                            }
                            message.gold = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (message == null)
                        {
                            message = new com.belrario.tank.protobuf.MailDataMsgProto();
                            ProtoBuf.ProtoReader.NoteObject(message, reader);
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
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.MailDataMsgProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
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
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.MailDataMsgProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // id is read as a signed 32-bit varint. A value written by WriteInt32(-1) comes
                // back as -1.
                message.id = reader.ReadInt32();
            }
        }
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.MailDataMsgProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a RankDataProto: three strings (userName, uin, picUrl) as fields 1 to 3 when
    /// non-null, then rank and rankData as fields 4 and 5, always written.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.RankDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.RankDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.RankDataProto), message.GetType());
        }
        // Only null suppresses these string fields; an empty string is still written as a
        // zero-length field.
        string userName = message.userName;
        if (userName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(userName, writer);
        }
        string uin = message.uin;
        if (uin != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(uin, writer);
        }
        string picUrl = message.picUrl;
        if (picUrl != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(picUrl, writer);
        }
        // rank and rankData are always emitted, so a decoder will see fields 4 and 5 even when
        // both are 0.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.rank, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.rankData, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a RankDataProto. String fields 1 to 3 share one scratch variable, integers 4 and 5
    /// are read directly, and other fields go to extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.RankDataProto Read(com.belrario.tank.protobuf.RankDataProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The single value local is reused by all three string branches. Each branch assigns
            // it before testing it, so no value carries over between iterations.
            string value;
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
                                if (message == null)
                                {
                                    message = new com.belrario.tank.protobuf.RankDataProto();
                                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                                }
                                // Field numbers other than 1 to 5 are kept in extension data and
                                // written back by the matching Write.
                                reader.AppendExtensionData(message);
                            }
                            else
                            {
                                if (message == null)
                                {
                                    message = new com.belrario.tank.protobuf.RankDataProto();
                                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                                }
                                message.rankData = reader.ReadInt32();
                            }
                        }
                        else
                        {
                            if (message == null)
                            {
                                message = new com.belrario.tank.protobuf.RankDataProto();
                                ProtoBuf.ProtoReader.NoteObject(message, reader);
                            }
                            message.rank = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (message == null)
                        {
                            message = new com.belrario.tank.protobuf.RankDataProto();
                            ProtoBuf.ProtoReader.NoteObject(message, reader);
                        }
                        value = reader.ReadString();
                        if (value != null)
                        {
                            message.picUrl = value;
                        }
                    }
                }
                else
                {
                    if (message == null)
                    {
                        message = new com.belrario.tank.protobuf.RankDataProto();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    value = reader.ReadString();
                    if (value != null)
                    {
                        message.uin = value;
                    }
                }
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.RankDataProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // Field 1 sets userName only when ReadString yields a non-null string.
                value = reader.ReadString();
                if (value != null)
                {
                    message.userName = value;
                }
            }
        }
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.RankDataProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes a SaddChipDataProto by writing each element of chipData as a separate
    /// length-prefixed field 1, then appending preserved unknown fields. A null or empty list
    /// writes no field 1 at all.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.SaddChipDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.SaddChipDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SaddChipDataProto), message.GetType());
        }
        System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData = message.chipData;
        if (chipData != null)
        {
            // Each list element becomes its own field-1 entry in list order, which is the standard
            // encoding for a repeated message field.
            foreach (com.belrario.tank.protobuf.ChipDataProto chip in chipData)
            {
                // Nested messages use the String (length-delimited) wire type, so the tag is 0x0A
                // and a length prefix precedes the chip's bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-delimited scope for the chip. The returned token
                // must be passed to EndSubItem so the length prefix is completed for this element.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(chip, writer);
                // Delegates to the ChipDataProto overload of Write, which emits the chip's own
                // fields inside the open scope.
                Write(chip, writer);
                // Closing the scope finalises the length for this chip. It must pair with the
                // StartSubItem above before the next element's header is written.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a SaddChipDataProto. Each field-1 entry is a nested ChipDataProto decoded into the
    /// list in wire order, and other field numbers are retained as extension data.
    /// </summary>
    private static com.belrario.tank.protobuf.SaddChipDataProto Read(com.belrario.tank.protobuf.SaddChipDataProto message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.SaddChipDataProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // Any field other than 1 is stored rather than discarded, so it survives a later
                // Write of this message.
                reader.AppendExtensionData(message);
            }
            else
            {
                if (message == null)
                {
                    message = new com.belrario.tank.protobuf.SaddChipDataProto();
                    ProtoBuf.ProtoReader.NoteObject(message, reader);
                }
                // The existing list on the message is reused when present, so decoding into an
                // existing instance adds to its chips rather than replacing them.
                System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto> chipData = message.chipData;
                if (chipData == null)
                {
                    chipData = new System.Collections.Generic.List<com.belrario.tank.protobuf.ChipDataProto>();
                }
                // The loop below keeps consuming entries while the same field number repeats.
                // Runs of consecutive field-1 entries are read here in one pass. A later field-1
                // entry that is not adjacent comes back through the outer loop and re-enters this
                // branch.
                do
                {
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read stops at the chip's end instead of consuming
                    // sibling fields.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes the ChipDataProto overload of Read create a new instance
                    // for every entry, so no two list elements share an object.
                    com.belrario.tank.protobuf.ChipDataProto chip = Read((com.belrario.tank.protobuf.ChipDataProto)null, reader);
                    // EndSubItem closes the nested scope and restores the outer limit, letting the
                    // outer loop continue reading this message's remaining fields.
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Chips are appended in the order they appear on the wire. Duplicates are kept
                    // as separate entries.
                    chipData.Add(chip);
                }
                while (reader.TryReadFieldHeader(field));
            }
        }
        // An input with no fields still yields a registered, default-constructed
        // SaddChipDataProto.
        if (message == null)
        {
            message = new com.belrario.tank.protobuf.SaddChipDataProto();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Encodes an SBornDataProto: sid and useName as fields 1 and 2 when non-null, then weight,
    /// skinId, x, y and isAi as fields 3 to 7, all written unconditionally, followed by preserved
    /// unknown fields.
    /// </summary>
    private static void Write(com.belrario.tank.protobuf.SBornDataProto message, ProtoBuf.ProtoWriter writer)
    {
        if (message.GetType() != typeof(com.belrario.tank.protobuf.SBornDataProto))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SBornDataProto), message.GetType());
        }
        // Unlike sid in the skin and top messages, this sid is skipped only when null. An empty
        // string is still sent as field 1 with length 0.
        string sid = message.sid;
        if (sid != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(sid, writer);
        }
        string useName = message.useName;
        if (useName != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(useName, writer);
        }
        // Fields 3 through 7 are always present in the output, even at zero. A decoder therefore
        // sees explicit values for all five.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.weight, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.skinId, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        // Fields 5 and 6 are written as signed 32-bit varints. A negative value takes ten bytes
        // after its one-byte tag.
        ProtoBuf.ProtoWriter.WriteInt32(message.x, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.y, writer);
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(message.isAi, writer);
        // Unknown fields held in the message's extension data are appended last, after field 7.
        ProtoBuf.ProtoWriter.AppendExtensionData(message, writer);
    }
}
