/*
 * Converts several game-message types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with a static Write, a static Read, or both for each type inside
 * the PBMessageSerializer TypeModel. Each Write first rejects subclasses, then emits fields in
 * ascending field-number order. It skips null strings, writes numbers and booleans
 * unconditionally, and ends by appending any stored extension data. Each Read loops over field
 * headers until none are left, creates the instance on the first field, dispatches on the field
 * number, and keeps unknown numbers as extension data. Nested ChipDataProto lists are written as
 * one length-prefixed sub-message per item and read back by a loop that consumes consecutive
 * headers with the same number. The field numbers in each Write must stay identical to those in
 * the matching Read, or values land in the wrong member or end up in extension data.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBMessageSerializer : TypeModel
{
	/// <summary>
	/// Merges fields from the reader into instance, or into a new SBornDataProto when instance is
	/// null, and returns it. Fields 1 and 2 are strings and fields 3 to 7 are Int32 varints. If a
	/// field number appears twice, the last value read wins.
	/// </summary>
	private static com.belrario.tank.protobuf.SBornDataProto Read(com.belrario.tank.protobuf.SBornDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	// ReadFieldHeader returns the next field number, or zero when the current message or sub-item
	// has no more data, which ends the loop.
	while ((num = source.ReadFieldHeader()) > 0)
	{
		string value;
		switch (num)
		{
			case 1:
				// Each case creates the instance on demand and registers it with NoteObject before
				// reading, so the reader's object tracking knows about it as soon as it exists.
				// The same three lines repeat in every case.
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				// Because of the null check, a null from the reader never overwrites a value
				// already set on a supplied instance.
				if (value != null)
				{
					instance.sid = value;
				}
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.useName = value;
				}
				continue;
			case 3:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				// ReadInt32 decodes a varint. A negative weight arrives as a ten-byte varint and
				// still decodes to the same negative int.
				instance.weight = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.skinId = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.x = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.y = source.ReadInt32();
				continue;
			case 7:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.isAi = source.ReadInt32();
				continue;
			// An unknown field number, for example 8, is not an error: AppendExtensionData stores
			// the raw field in the instance's extension data and the loop continues.
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBornDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	// Reached only when the message had no fields and no instance was supplied, so an empty
	// payload yields a default SBornDataProto, never null.
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SBornDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}


	/// <summary>
	/// Emits fields 1 to 6 in order. Null strings are omitted, while dead and beHiterWeight are
	/// always written, so a zero still costs one header byte plus one value byte.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SBulletHitDataProto instance, ProtoBuf.ProtoWriter dest)
{
	// Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype throw,
	// because this routine writes only the fields listed here.
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SBulletHitDataProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SBulletHitDataProto), instance.GetType());
	}
	string beHiterSid = instance.beHiterSid;
	// An empty string is not null, so it is still written, as a header followed by a zero length.
	if (beHiterSid != null)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		ProtoWriter.WriteString(beHiterSid, dest);
	}
	string hiterSid = instance.hiterSid;
	if (hiterSid != null)
	{
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		ProtoWriter.WriteString(hiterSid, dest);
	}
	string bid = instance.bid;
	if (bid != null)
	{
		ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
		ProtoWriter.WriteString(bid, dest);
	}
	ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.dead, dest);
	// Each list item gets its own field-5 header rather than one packed block. With two chips, the
	// output holds two field-5 entries, each a length-prefixed sub-message.
	List<com.belrario.tank.protobuf.ChipDataProto> chipData = instance.chipData;
	if (chipData != null)
	{
		foreach (com.belrario.tank.protobuf.ChipDataProto item in chipData)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			// StartSubItem opens a length-delimited sub-message and EndSubItem closes it with the
			// token it returned. The pair must stay balanced around the nested Write, or the
			// enclosing lengths no longer match the bytes.
			SubItemToken token = ProtoWriter.StartSubItem(item, dest);
			Write(item, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
	ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.beHiterWeight, dest);
	// Extension data captured by an earlier Read is written after the known fields, so unknown
	// fields survive a read-then-write pass.
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// Follows the same lazy-create, dispatch and extension-data pattern as the other Read methods,
	/// with field 5 as a repeated nested ChipDataProto.
	/// </summary>
	private static com.belrario.tank.protobuf.SBulletHitDataProto Read(com.belrario.tank.protobuf.SBulletHitDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		string value;
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.beHiterSid = value;
				}
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.hiterSid = value;
				}
				continue;
			case 3:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.bid = value;
				}
				continue;
			case 4:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.dead = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				List<com.belrario.tank.protobuf.ChipDataProto> list = instance.chipData;
				if (list == null)
				{
					list = new List<com.belrario.tank.protobuf.ChipDataProto>();
				}
				// The do/while keeps reading ChipDataProto items while the next headers repeat this
				// field number. The first header with another number ends the loop, and the outer
				// switch then handles it.
				do
				{
					// StartSubItem reads the length prefix and limits the reader to that item's
					// bytes. The nested Read's header loop therefore stops at the item's end, and
					// EndSubItem resumes the outer message.
					SubItemToken token = ProtoReader.StartSubItem(source);
					// A null instance is passed, so each repetition yields a separate
					// ChipDataProto object instead of merging into the previous one.
					com.belrario.tank.protobuf.ChipDataProto chipDataProto = Read((com.belrario.tank.protobuf.ChipDataProto)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(chipDataProto);
				}
				while (source.TryReadFieldHeader(num));
				continue;
			case 6:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.beHiterWeight = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SBulletHitDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// result is always written as field 1, as a varint holding 0 or 1. url follows as field 2 only
	/// when it is non-null.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SChangeHeadURLProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SChangeHeadURLProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SChangeHeadURLProto), instance.GetType());
	}
	ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteBoolean(instance.result, dest);
	string url = instance.url;
	if (url != null)
	{
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		ProtoWriter.WriteString(url, dest);
	}
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// A repeated field 1 overwrites result with the last value read, and a missing field 2 leaves
	/// url as it was on a supplied instance.
	/// </summary>
	private static com.belrario.tank.protobuf.SChangeHeadURLProto Read(com.belrario.tank.protobuf.SChangeHeadURLProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChangeHeadURLProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.result = source.ReadBoolean();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChangeHeadURLProto();
					ProtoReader.NoteObject(instance, source);
				}
				string url = source.ReadString();
				if (url != null)
				{
					instance.url = url;
				}
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChangeHeadURLProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SChangeHeadURLProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// Unlike the other Write methods here, both strings are skipped when null or empty. A Read of
	/// the output therefore leaves those members at whatever the target instance already held.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SChipRemoveDataProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SChipRemoveDataProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SChipRemoveDataProto), instance.GetType());
	}
	string sid = instance.sid;
	if (sid != null && sid != string.Empty)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		ProtoWriter.WriteString(sid, dest);
	}
	string chipId = instance.chipId;
	if (chipId != null && chipId != string.Empty)
	{
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		ProtoWriter.WriteString(chipId, dest);
	}
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// Reads sid as field 1 and chipId as field 2, matching the Write above. Any other number is
	/// kept as extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SChipRemoveDataProto Read(com.belrario.tank.protobuf.SChipRemoveDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		string value;
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChipRemoveDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.sid = value;
				}
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChipRemoveDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.chipId = value;
				}
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChipRemoveDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SChipRemoveDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// chTime is written with WriteInt64 as field 2, so the reader must use ReadInt64 for it.
	/// chState is a 32-bit field 3, and both are written even when zero.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SChNameProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SChNameProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SChNameProto), instance.GetType());
	}
	string uName = instance.uName;
	if (uName != null)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		ProtoWriter.WriteString(uName, dest);
	}
	ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt64(instance.chTime, dest);
	ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.chState, dest);
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// Field 2 is read with ReadInt64 to match the writer. A 32-bit read could not hold chTime
	/// values outside the int range.
	/// </summary>
	private static com.belrario.tank.protobuf.SChNameProto Read(com.belrario.tank.protobuf.SChNameProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChNameProto();
					ProtoReader.NoteObject(instance, source);
				}
				string uName = source.ReadString();
				if (uName != null)
				{
					instance.uName = uName;
				}
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChNameProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.chTime = source.ReadInt64();
				continue;
			case 3:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChNameProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.chState = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SChNameProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SChNameProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// Writes the two sid strings and then chipData as repeated field 3, each item in its own
	/// length-prefixed sub-message.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SHitDataProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SHitDataProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SHitDataProto), instance.GetType());
	}
	string beHiterSid = instance.beHiterSid;
	if (beHiterSid != null)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		ProtoWriter.WriteString(beHiterSid, dest);
	}
	string hiterSid = instance.hiterSid;
	if (hiterSid != null)
	{
		ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
		ProtoWriter.WriteString(hiterSid, dest);
	}
	List<com.belrario.tank.protobuf.ChipDataProto> chipData = instance.chipData;
	if (chipData != null)
	{
		foreach (com.belrario.tank.protobuf.ChipDataProto item in chipData)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(item, dest);
			Write(item, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// chipData is field 3 here, not 5 as in SBulletHitDataProto, so the two messages are not
	/// interchangeable on the wire even though their members share names.
	/// </summary>
	private static com.belrario.tank.protobuf.SHitDataProto Read(com.belrario.tank.protobuf.SHitDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		string value;
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.beHiterSid = value;
				}
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				value = source.ReadString();
				if (value != null)
				{
					instance.hiterSid = value;
				}
				continue;
			case 3:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				List<com.belrario.tank.protobuf.ChipDataProto> list = instance.chipData;
				if (list == null)
				{
					list = new List<com.belrario.tank.protobuf.ChipDataProto>();
				}
				// For headers 3, 3, 1 in that order, this loop reads two chips, and the outer
				// while then reads the header for field 1.
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					com.belrario.tank.protobuf.ChipDataProto chipDataProto = Read((com.belrario.tank.protobuf.ChipDataProto)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(chipDataProto);
				}
				while (source.TryReadFieldHeader(num));
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SHitDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SHitDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// Both fields are unconditional: todayIsSign is a 0/1 varint under field 1 and monthSignDays
	/// is an Int32 varint under field 2. An all-default instance still produces four bytes, plus
	/// any extension data.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SignInMsgDataProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SignInMsgDataProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SignInMsgDataProto), instance.GetType());
	}
	ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteBoolean(instance.todayIsSign, dest);
	ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.monthSignDays, dest);
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// Sets todayIsSign from field 1 and monthSignDays from field 2. An empty message returns a new
	/// instance with both members at their defaults.
	/// </summary>
	private static com.belrario.tank.protobuf.SignInMsgDataProto Read(com.belrario.tank.protobuf.SignInMsgDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SignInMsgDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.todayIsSign = source.ReadBoolean();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SignInMsgDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				instance.monthSignDays = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SignInMsgDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SignInMsgDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// Writes two separate ChipDataProto lists, field 1 for chipData and field 2 for smallChipData,
	/// and then instanceLeftTime as field 3. The field number is the only thing that tells the
	/// reader which list an item belongs to.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SInitInstanceDataProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SInitInstanceDataProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SInitInstanceDataProto), instance.GetType());
	}
	List<com.belrario.tank.protobuf.ChipDataProto> chipData = instance.chipData;
	if (chipData != null)
	{
		foreach (com.belrario.tank.protobuf.ChipDataProto item in chipData)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(item, dest);
			Write(item, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
	List<com.belrario.tank.protobuf.ChipDataProto> smallChipData = instance.smallChipData;
	if (smallChipData != null)
	{
		foreach (com.belrario.tank.protobuf.ChipDataProto item in smallChipData)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(item, dest);
			Write(item, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
	ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.instanceLeftTime, dest);
	ProtoWriter.AppendExtensionData(instance, dest);
}

	/// <summary>
	/// Fields 1 and 2 each run their own same-number loop. Interleaved input such as 1, 2, 1 enters
	/// case 1 twice, reading one item each time.
	/// </summary>
	private static com.belrario.tank.protobuf.SInitInstanceDataProto Read(com.belrario.tank.protobuf.SInitInstanceDataProto instance, ProtoBuf.ProtoReader source)
{
	int num;
	while ((num = source.ReadFieldHeader()) > 0)
	{
		switch (num)
		{
			case 1:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SInitInstanceDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				List<com.belrario.tank.protobuf.ChipDataProto> chipData = instance.chipData;
				if (chipData == null)
				{
					chipData = new List<com.belrario.tank.protobuf.ChipDataProto>();
				}
				do
				{
					// Each item is a length-prefixed sub-message, so this token must be closed by
					// EndSubItem before the next header is tried.
					SubItemToken token = ProtoReader.StartSubItem(source);
					com.belrario.tank.protobuf.ChipDataProto chipDataProto = Read((com.belrario.tank.protobuf.ChipDataProto)null, source);
					ProtoReader.EndSubItem(token, source);
					chipData.Add(chipDataProto);
				}
				while (source.TryReadFieldHeader(num));
				continue;
			case 2:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SInitInstanceDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				List<com.belrario.tank.protobuf.ChipDataProto> smallChipData = instance.smallChipData;
				if (smallChipData == null)
				{
					smallChipData = new List<com.belrario.tank.protobuf.ChipDataProto>();
				}
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					com.belrario.tank.protobuf.ChipDataProto chipDataProto = Read((com.belrario.tank.protobuf.ChipDataProto)null, source);
					ProtoReader.EndSubItem(token, source);
					smallChipData.Add(chipDataProto);
				}
				while (source.TryReadFieldHeader(num));
				continue;
			case 3:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SInitInstanceDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				// instanceLeftTime is a plain Int32 varint, and a repeated field 3 keeps the last
				// value read.
				instance.instanceLeftTime = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					instance = new com.belrario.tank.protobuf.SInitInstanceDataProto();
					ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
	}
	if (instance == null)
	{
		instance = new com.belrario.tank.protobuf.SInitInstanceDataProto();
		ProtoReader.NoteObject(instance, source);
	}
	return instance;
}

	/// <summary>
	/// Writes instanceId as field 1 even when it is zero, followed by any stored extension data.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SInstanceEndProto instance, ProtoBuf.ProtoWriter dest)
{
	if (instance.GetType() != typeof(com.belrario.tank.protobuf.SInstanceEndProto))
	{
		TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SInstanceEndProto), instance.GetType());
	}
	ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt32(instance.instanceId, dest);
	ProtoWriter.AppendExtensionData(instance, dest);
}
}
