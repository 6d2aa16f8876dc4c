/*
 * Hand-written protobuf-net serialization for the com.belrario.tank.protobuf message classes,
 * built as a TypeModel subclass so that encoding and decoding go through explicit per-type code
 * instead of reflection. A static table gives each message type a distinct integer index. Each
 * type then gets a Write/Read pair. Write checks the exact runtime type, emits every populated
 * field as a field header followed by its value, then replays any unknown fields kept from an
 * earlier read. Read walks the field headers until the end of the message and creates the instance
 * lazily. It routes unrecognised field numbers into extension data, so a later Write can pass them
 * through unchanged.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBMessageSerializer : TypeModel
{
    /// <summary>
    /// Maps each message type to its index, 0 through 53 in insertion order. The initial capacity
    /// of 54 equals the number of entries added below, so filling the dictionary never triggers a
    /// resize.
    /// </summary>
    static readonly Dictionary<System.Type, int> knownTypes = new Dictionary<System.Type, int>(54); 

    /// <summary>
    /// Runs once before the class is first used. Dictionary.Add throws on a duplicate key, so
    /// listing a type twice would fail type initialisation and make the whole serializer unusable.
    /// A new message type needs the next free index, and the capacity above should grow with it.
    /// </summary>
    static PBMessageSerializer()
    {
        // Indices are plain sequential integers that follow the order of these lines. Removing or
        // reordering an entry shifts every later index.
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CBulletHitProto), 0);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CChangeHeadURLProto), 1);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CChNameProto), 2);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.ChipDataProto), 3);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CHitChipDataProto), 4);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CHitDataProto), 5);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CHitSmallChipDataProto), 6);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CloginProto), 7);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CModifyInfoProto), 8);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CMoveDataProto), 9);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto), 10);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto), 11);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CReadOneMailProto), 12);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CReBornpDataProto), 13);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CRefreshAllMailProto), 14);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CSendBulletProto), 15);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CShareInfoProto), 16);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CSignInDataProto), 17);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CSkinBuyProto), 18);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CSkinCHProto), 19);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CSkinViewProto), 20);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CTopEnterProto), 21);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CUpDataTopProto), 22);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.CViewRankProto), 23);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.MailDataMsgProto), 24);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.RankDataProto), 25);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SaddChipDataProto), 26);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SBornDataProto), 27);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SBulletHitDataProto), 28);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SChangeHeadURLProto), 29);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SChipRemoveDataProto), 30);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SChNameProto), 31);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SHitDataProto), 32);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SignInMsgDataProto), 33);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SInitInstanceDataProto), 34);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SInstanceEndProto), 35);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SkinDataProto), 36);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SloginProto), 37);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SModifyInfoProto), 38);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SMoveDataProto), 39);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SReadOneMailProto), 40);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SRefreshAllMailProto), 41);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SRefreshGoldInfoProto), 42);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SRemoveDataProto), 43);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSendBulletProto), 44);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSendNewMailProto), 45);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SShareInfoProto), 46);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSignInDataProto), 47);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSkinViewProto), 48);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto), 49);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSynDataProto), 50);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto), 51);
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SUpDataTopProto), 52);
        // Last entry: index 53, giving 54 types in total, which matches the dictionary capacity.
        knownTypes.Add(typeof(com.belrario.tank.protobuf.SViewRankProto), 53);
    }

	/// <summary>
	/// Encodes a CBulletHitProto as fields 1 to 6. The three id strings use length-delimited wire
	/// type and the three ints use varint. obj must not be null, because obj.GetType() is
	/// dereferenced immediately.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CBulletHitProto obj, ProtoWriter writer)
	{
		// Only the fields of this exact class are written below. An instance of a derived class is
		// therefore rejected with an exception rather than encoded with its extra members dropped.
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CBulletHitProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CBulletHitProto), obj.GetType());


		// Both null and "" are skipped for sid, so an empty sid produces no bytes at all. On
		// reading, sid then keeps whatever value the instance already had.
		if(obj.sid != default(string) && obj.sid != "")
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.sid, writer);
		}

		if(obj.beHitid != default(string) && obj.beHitid != "")
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.beHitid, writer);
		}

		// Unlike sid, bid is skipped only when null. An empty bid is still written as field 3 with
		// length zero and reads back as "". For example, bid = "" emits the tag byte (3 << 3) | 2
		// = 26, followed by a length byte of 0.
		if(obj.bid != default(string))
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.bid, writer);
		}
		{
			// Int fields are written unconditionally, even when zero. For example, posX = 0 emits
			// the tag (4 << 3) | 0 = 32 and then a single 0 byte. Under the protobuf int32 varint
			// rule, a negative posX takes ten bytes.
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.posX, writer);
		}
		{
			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.posY, writer);
		}
		{
			ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.dead, writer);
		}

		// Must come after the known fields. It re-emits any unrecognised fields that Read stored
		// on this object, so data from a newer schema survives a read/write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Decodes a CBulletHitProto. If obj is non-null, incoming fields are merged into it and any
	/// field absent from the stream keeps its previous value. If a field number appears twice, the
	/// last occurrence wins.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CBulletHitProto Read(global::com.belrario.tank.protobuf.CBulletHitProto obj, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Each
		// branch below must consume exactly one field's payload, or the next header would be read
		// from the wrong offset.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					// The instance is created only once a field arrives. NoteObject registers the
					// new object with the reader before any of its fields are filled in, and this
					// same guard is repeated in every branch because any field may come first.
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					string var_sid = reader.ReadString();
					// A null string is not assigned, so the existing value of sid is left in place
					// rather than being overwritten.
					if(var_sid != null)
						obj.sid = var_sid;
					break;

				case 2:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					string var_beHitid = reader.ReadString();
					if(var_beHitid != null)
						obj.beHitid = var_beHitid;
					break;

				case 3:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					string var_bid = reader.ReadString();
					if(var_bid != null)
						obj.bid = var_bid;
					break;

				case 4:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					// Varint payload read straight into the field. No null handling is needed, and
					// a zero read from the stream does overwrite a previous value.
					obj.posX = reader.ReadInt32();
					break;

				case 5:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					obj.posY = reader.ReadInt32();
					break;

				case 6:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					obj.dead = reader.ReadInt32();
					break;

				// Field numbers this code does not know, for example a field 7 sent by a newer
				// peer, land here.
				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);

					// Consumes the unknown field's payload and stores it on obj. The Write method
					// later replays it through ProtoWriter.AppendExtensionData.
					reader.AppendExtensionData(obj);
					break;

			}
		}

		// A message with no fields at all never enters the switch. This guard makes an empty
		// message yield a fresh default instance, so Read never returns null.
		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CBulletHitProto(), reader);


		return obj;
	}

	/// <summary>
	/// Encodes the single url string as field 1. Only null is skipped, so an empty url is still
	/// sent as a zero-length field.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CChangeHeadURLProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CChangeHeadURLProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CChangeHeadURLProto), obj.GetType());



		if(obj.url != default(string))
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.url, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Same lazy-create and merge pattern as the other readers, with url as the only known field.
	/// Any other field number goes to extension data.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CChangeHeadURLProto Read(global::com.belrario.tank.protobuf.CChangeHeadURLProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChangeHeadURLProto(), reader);

					string var_url = reader.ReadString();
					if(var_url != null)
						obj.url = var_url;
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChangeHeadURLProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChangeHeadURLProto(), reader);


		return obj;
	}

	/// <summary>
	/// sid follows the null-or-empty skip rule, while userName follows the null-only rule. So a
	/// request with userName = "" still carries field 2 with length zero.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CChNameProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CChNameProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CChNameProto), obj.GetType());


		if(obj.sid != default(string) && obj.sid != "")
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.sid, writer);
		}

		if(obj.userName != default(string))
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.userName, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads sid from field 1 and userName from field 2. A null string from the reader leaves the
	/// current value unchanged.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CChNameProto Read(global::com.belrario.tank.protobuf.CChNameProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChNameProto(), reader);

					string var_sid = reader.ReadString();
					if(var_sid != null)
						obj.sid = var_sid;
					break;

				case 2:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChNameProto(), reader);

					string var_userName = reader.ReadString();
					if(var_userName != null)
						obj.userName = var_userName;
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChNameProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CChNameProto(), reader);


		return obj;
	}

	/// <summary>
	/// chipId is omitted only when null. x, y and weight are always written as fields 2 to 4, so
	/// even an all-zero chip encodes to at least three tag-and-value pairs.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.ChipDataProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.ChipDataProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.ChipDataProto), obj.GetType());



		if(obj.chipId != default(string))
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.chipId, writer);
		}
		{
			// There is no default-value check here, unlike the string fields, so a zero x is still
			// sent explicitly.
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.x, writer);
		}
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.y, writer);
		}
		{
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.weight, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// The int fields are assigned directly from the varint reads. The chipId string is assigned
	/// only when the read result is non-null.
	/// </summary>
	private static global::com.belrario.tank.protobuf.ChipDataProto Read(global::com.belrario.tank.protobuf.ChipDataProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);

					string var_chipId = reader.ReadString();
					if(var_chipId != null)
						obj.chipId = var_chipId;
					break;

				case 2:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);

					obj.x = reader.ReadInt32();
					break;

				case 3:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);

					obj.y = reader.ReadInt32();
					break;

				case 4:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);

					obj.weight = reader.ReadInt32();
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.ChipDataProto(), reader);


		return obj;
	}

	/// <summary>
	/// sid uses the null-or-empty rule and chipId the null-only rule, the same layout as the other
	/// two-string messages in this class.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CHitChipDataProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CHitChipDataProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CHitChipDataProto), obj.GetType());


		if(obj.sid != default(string) && obj.sid != "")
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.sid, writer);
		}

		if(obj.chipId != default(string))
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.chipId, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Field 1 fills sid and field 2 fills chipId. Everything else is preserved as extension data
	/// for a later Write.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CHitChipDataProto Read(global::com.belrario.tank.protobuf.CHitChipDataProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitChipDataProto(), reader);

					string var_sid = reader.ReadString();
					if(var_sid != null)
						obj.sid = var_sid;
					break;

				case 2:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitChipDataProto(), reader);

					string var_chipId = reader.ReadString();
					if(var_chipId != null)
						obj.chipId = var_chipId;
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitChipDataProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitChipDataProto(), reader);


		return obj;
	}

	/// <summary>
	/// Encodes beHiterSid as field 1, skipping it only when null, then appends any stored unknown
	/// fields.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CHitDataProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CHitDataProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CHitDataProto), obj.GetType());



		if(obj.beHiterSid != default(string))
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.beHiterSid, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// If the stream holds no field 1, the returned object keeps its existing beHiterSid, or a
	/// fresh instance's default when obj was null.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CHitDataProto Read(global::com.belrario.tank.protobuf.CHitDataProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitDataProto(), reader);

					string var_beHiterSid = reader.ReadString();
					if(var_beHiterSid != null)
						obj.beHiterSid = var_beHiterSid;
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitDataProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitDataProto(), reader);


		return obj;
	}

	/// <summary>
	/// Same two-field layout as CHitChipDataProto: sid is skipped when null or empty, and chipId
	/// only when null.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CHitSmallChipDataProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CHitSmallChipDataProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CHitSmallChipDataProto), obj.GetType());


		if(obj.sid != default(string) && obj.sid != "")
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.sid, writer);
		}

		if(obj.chipId != default(string))
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.chipId, writer);
		}

		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads sid and chipId with the same null-guarded assignment and lazy creation used
	/// throughout.
	/// </summary>
	private static global::com.belrario.tank.protobuf.CHitSmallChipDataProto Read(global::com.belrario.tank.protobuf.CHitSmallChipDataProto obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{

				case 1:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitSmallChipDataProto(), reader);

					string var_sid = reader.ReadString();
					if(var_sid != null)
						obj.sid = var_sid;
					break;

				case 2:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitSmallChipDataProto(), reader);

					string var_chipId = reader.ReadString();
					if(var_chipId != null)
						obj.chipId = var_chipId;
					break;

				default:
					if (obj == null)
						global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitSmallChipDataProto(), reader);

					reader.AppendExtensionData(obj);
					break;

			}
		}

		if (obj == null)
			global::ProtoBuf.ProtoReader.NoteObject(obj = new global::com.belrario.tank.protobuf.CHitSmallChipDataProto(), reader);


		return obj;
	}

	/// <summary>
	/// Encodes eight string fields, numbered 1 to 8. sid, nickName and extData are dropped when
	/// null or empty. did, pid, openId, token and figureUrl are dropped only when null, so for
	/// those five an empty value still reaches the wire.
	/// </summary>
	private static void Write(global::com.belrario.tank.protobuf.CloginProto obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(com.belrario.tank.protobuf.CloginProto))
             TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.CloginProto), obj.GetType());


		// An empty sid is omitted entirely, so a receiver cannot tell an empty sid apart from an
		// absent one.
		if(obj.sid != default(string) && obj.sid != "")
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.sid, writer);
		}

		if(obj.did != default(string))
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.did, writer);
		}

		if(obj.pid != default(string))
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.pid, writer);
		}

		if(obj.openId != default(string))
		{
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.openId, writer);
		}

		if(obj.token != default(string))
		{
			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.token, writer);
		}

		if(obj.nickName != default(string) && obj.nickName != "")
		{
			ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.nickName, writer);
		}

		if(obj.figureUrl != default(string))
		{
			ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.figureUrl, writer);
		}

		// extData is the last known field. Because it is skipped when empty, a CloginProto with
		// everything null or empty except the five null-only strings encodes to just those five
		// zero-length fields.
		if(obj.extData != default(string) && obj.extData != "")
		{
			ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(obj.extData, writer);
		}

		// Runs after all eight known fields, so any fields preserved from a previous read are
		// appended at the end of the message.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
