/*
 * Several game message types are turned into protobuf bytes and back, each through a static Write
 * and Read pair overloaded on the message type. A Write checks the exact runtime type and emits
 * each known field as a header plus a value, in ascending field order. It calls the nested
 * message's Write inside a length-prefixed sub-item, then re-emits any unknown fields it stored. A
 * Read loops over field headers until the reader reports none left, creates the instance on first
 * need, dispatches by field number and stores unmatched fields as extension data. Nested and
 * repeated messages call the matching Read overload between StartSubItem and EndSubItem, so all
 * Reads share one ProtoReader position.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using com.belrario.tank.protobuf;
public sealed partial class PBMessageSerializer : TypeModel
{
  /// <summary>
  /// Reads field 1 into instanceId. Passing an existing instance merges into it; passing null
  /// builds a new one.
  /// </summary>
  private static SInstanceEndProto Read(SInstanceEndProto instance, ProtoReader source)
  {
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
    // loop; each positive value is a field number to dispatch on.
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          // Creation waits for the first field and is repeated in every branch, and each new
          // object is registered with the reader through NoteObject before its fields are filled.
          if (instance == null)
            ProtoReader.NoteObject(instance = new SInstanceEndProto(), source);
          instance.instanceId = source.ReadInt32();
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SInstanceEndProto(), source);
          // Unknown field numbers are kept on the instance as extension data rather than dropped,
          // so a later Write of the same object emits them again.
          source.AppendExtensionData(instance);
          break;
      }
    }
    // A stream with no fields and a null instance still yields a fresh object, so this Read never
    // returns null.
    if (instance == null)
      ProtoReader.NoteObject(instance = new SInstanceEndProto(), source);
    return instance;
  }

  /// <summary>
  /// Writes skinId as field 1 and state as field 2, both as varints, and writes them even when they
  /// are zero.
  /// </summary>
  private static void Write(SkinDataProto obj, ProtoWriter dest)
  {
    // The type must match exactly: a subclass instance throws instead of being written with only
    // the base fields.
    if (obj.GetType() != typeof (SkinDataProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SkinDataProto), obj.GetType());
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.skinId, dest);
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.state, dest);
    // Appends any extension data kept by an earlier Read, after all known fields.
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Mirrors the SkinDataProto Write, with field 1 going to skinId and field 2 to state. A field
  /// absent from the stream leaves that member at its current value.
  /// </summary>
  private static SkinDataProto Read(SkinDataProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SkinDataProto(), source);
          instance.skinId = source.ReadInt32();
          break;
        case 2:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SkinDataProto(), source);
          instance.state = source.ReadInt32();
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SkinDataProto(), source);
          // Any field number other than 1 or 2 lands here and is kept for re-emission.
          source.AppendExtensionData(instance);
          break;
      }
    }
    if (instance == null)
      ProtoReader.NoteObject(instance = new SkinDataProto(), source);
    return instance;
  }

  /// <summary>
  /// Writes the login fields 1 to 20 in order. Fields 2, 3, 6, 9, 10, 11 and 15 are always written,
  /// but field 17 is skipped at zero. For example, isCreateTime 0 and a null picUrl produce no
  /// record for field 17 or field 20.
  /// </summary>
  private static void Write(SloginProto obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (SloginProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SloginProto), obj.GetType());
    string sid = obj.sid;
    if (sid != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(sid, dest);
    }
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.maxWeight, dest);
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.maxKill, dest);
    string userName = obj.userName;
    if (userName != null)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
      ProtoWriter.WriteString(userName, dest);
    }
    string uName = obj.uName;
    if (uName != null)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
      ProtoWriter.WriteString(uName, dest);
    }
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
    // chTime is 64-bit and written with WriteInt64, so field 6 has to be read with ReadInt64.
    ProtoWriter.WriteInt64(obj.chTime, dest);
    string wRank = obj.wRank;
    if (wRank != null)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
      ProtoWriter.WriteString(wRank, dest);
    }
    string hRank = obj.hRank;
    if (hRank != null)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
      ProtoWriter.WriteString(hRank, dest);
    }
    ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.skin, dest);
    ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.money, dest);
    ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.inherit, dest);
    string sex = obj.sex;
    if (sex != null)
    {
      ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
      ProtoWriter.WriteString(sex, dest);
    }
    string location = obj.location;
    if (location != null)
    {
      ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
      ProtoWriter.WriteString(location, dest);
    }
    string bestN = obj.bestN;
    if (bestN != null)
    {
      ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
      ProtoWriter.WriteString(bestN, dest);
    }
    ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.bestW, dest);
    SignInMsgDataProto signInData = obj.signInData;
    if (signInData != null)
    {
      // Nested messages use the length-delimited wire type. StartSubItem and EndSubItem frame the
      // bytes that the SignInMsgDataProto Write overload produces, and a null signInData sends
      // nothing for field 16.
      ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(signInData, dest);
      PBMessageSerializer.Write(signInData, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    int isCreateTime = obj.isCreateTime;
    // Unlike the other integers, field 17 is left out at 0, so a reader keeps whatever value its
    // instance already holds.
    if (isCreateTime != 0)
    {
      ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
      ProtoWriter.WriteInt32(isCreateTime, dest);
    }
    string createTime = obj.createTime;
    // Fields 18 to 20 skip both null and empty strings, while the string fields 1 to 14 skip only
    // null, so an empty string there is still sent.
    if (createTime != null && createTime != "")
    {
      ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
      ProtoWriter.WriteString(createTime, dest);
    }
    string uuid = obj.uuid;
    if (uuid != null && uuid != "")
    {
      ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
      ProtoWriter.WriteString(uuid, dest);
    }
    string picUrl = obj.picUrl;
    if (picUrl != null && picUrl != "")
    {
      ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
      ProtoWriter.WriteString(picUrl, dest);
    }
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Reads each field that the SloginProto Write emits into the member of the same name, in
  /// whatever order the fields arrive. Fields absent from the stream keep the instance's current
  /// values.
  /// </summary>
  private static SloginProto Read(SloginProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string sid = source.ReadString();
          // Only a non-null string replaces the member; both breaks lead to the same place.
          if (sid != null)
          {
            instance.sid = sid;
            break;
          }
          break;
        case 2:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.maxWeight = source.ReadInt32();
          break;
        case 3:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.maxKill = source.ReadInt32();
          break;
        case 4:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string userName = source.ReadString();
          if (userName != null)
          {
            instance.userName = userName;
            break;
          }
          break;
        case 5:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string uName = source.ReadString();
          if (uName != null)
          {
            instance.uName = uName;
            break;
          }
          break;
        case 6:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          // Field 6 is read as 64-bit to match WriteInt64 on the write side.
          instance.chTime = source.ReadInt64();
          break;
        case 7:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string wRank = source.ReadString();
          if (wRank != null)
          {
            instance.wRank = wRank;
            break;
          }
          break;
        case 8:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string hRank = source.ReadString();
          if (hRank != null)
          {
            instance.hRank = hRank;
            break;
          }
          break;
        case 9:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.skin = source.ReadInt32();
          break;
        case 10:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.money = source.ReadInt32();
          break;
        case 11:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.inherit = source.ReadInt32();
          break;
        case 12:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string sex = source.ReadString();
          if (sex != null)
          {
            instance.sex = sex;
            break;
          }
          break;
        case 13:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string location = source.ReadString();
          if (location != null)
          {
            instance.location = location;
            break;
          }
          break;
        case 14:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string bestN = source.ReadString();
          if (bestN != null)
          {
            instance.bestN = bestN;
            break;
          }
          break;
        case 15:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.bestW = source.ReadInt32();
          break;
        case 16:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          // The reader is bounded to the nested message's length, so the inner Read loop stops at
          // its end and not at the end of the outer message.
          SubItemToken token = ProtoReader.StartSubItem(source);
          // Passing the current signInData merges a repeated field 16 into the existing object
          // instead of replacing it. On the first occurrence the member may be null, and the inner
          // Read then creates an object.
          SignInMsgDataProto signInData = PBMessageSerializer.Read(instance.signInData, source);
          ProtoReader.EndSubItem(token, source);
          if (signInData != null)
          {
            instance.signInData = signInData;
            break;
          }
          break;
        case 17:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          instance.isCreateTime = source.ReadInt32();
          break;
        case 18:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string createTime = source.ReadString();
          if (createTime != null)
          {
            instance.createTime = createTime;
            break;
          }
          break;
        case 19:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string uuid = source.ReadString();
          if (uuid != null)
          {
            instance.uuid = uuid;
            break;
          }
          break;
        case 20:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          string picUrl = source.ReadString();
          if (picUrl != null)
          {
            instance.picUrl = picUrl;
            break;
          }
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SloginProto(), source);
          // Any field number outside 1 to 20 is stored as extension data.
          source.AppendExtensionData(instance);
          break;
      }
    }
    if (instance == null)
      ProtoReader.NoteObject(instance = new SloginProto(), source);
    return instance;
  }

  /// <summary>
  /// Writes sex as field 1 and location as field 2, each only when non-null.
  /// </summary>
  private static void Write(SModifyInfoProto obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (SModifyInfoProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SModifyInfoProto), obj.GetType());
    string sex = obj.sex;
    if (sex != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(sex, dest);
    }
    string location = obj.location;
    if (location != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
      ProtoWriter.WriteString(location, dest);
    }
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Fills sex and location from fields 1 and 2. With no fields at all, it returns an instance
  /// whose members keep their constructor values.
  /// </summary>
  private static SModifyInfoProto Read(SModifyInfoProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SModifyInfoProto(), source);
          string sex = source.ReadString();
          if (sex != null)
          {
            instance.sex = sex;
            break;
          }
          break;
        case 2:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SModifyInfoProto(), source);
          string location = source.ReadString();
          if (location != null)
          {
            instance.location = location;
            break;
          }
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SModifyInfoProto(), source);
          source.AppendExtensionData(instance);
          break;
      }
    }
    if (instance == null)
      ProtoReader.NoteObject(instance = new SModifyInfoProto(), source);
    return instance;
  }

  /// <summary>
  /// Writes sid as field 1, skipped when null, then six int32 varints as fields 2 to 7, always
  /// emitted. Under protobuf encoding a negative int32 varint takes ten bytes.
  /// </summary>
  private static void Write(SMoveDataProto obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (SMoveDataProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SMoveDataProto), obj.GetType());
    string sid = obj.sid;
    if (sid != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      ProtoWriter.WriteString(sid, dest);
    }
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.x, dest);
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.y, dest);
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.posX, dest);
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.posY, dest);
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.weight, dest);
    ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
    ProtoWriter.WriteInt32(obj.speedUp, dest);
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Reads sid and the six integer fields. If a field repeats in the stream, each later value
  /// overwrites the earlier one, so the last one wins.
  /// </summary>
  private static SMoveDataProto Read(SMoveDataProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          string sid = source.ReadString();
          if (sid != null)
          {
            instance.sid = sid;
            break;
          }
          break;
        case 2:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.x = source.ReadInt32();
          break;
        case 3:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.y = source.ReadInt32();
          break;
        case 4:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.posX = source.ReadInt32();
          break;
        case 5:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.posY = source.ReadInt32();
          break;
        case 6:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.weight = source.ReadInt32();
          break;
        case 7:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          instance.speedUp = source.ReadInt32();
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
          source.AppendExtensionData(instance);
          break;
      }
    }
    if (instance == null)
      ProtoReader.NoteObject(instance = new SMoveDataProto(), source);
    return instance;
  }

  /// <summary>
  /// Writes the single nested mail as field 1 inside a sub-item; a null mailData writes nothing for
  /// it.
  /// </summary>
  private static void Write(SReadOneMailProto obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (SReadOneMailProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SReadOneMailProto), obj.GetType());
    MailDataMsgProto mailData = obj.mailData;
    if (mailData != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
      SubItemToken token = ProtoWriter.StartSubItem(mailData, dest);
      PBMessageSerializer.Write(mailData, dest);
      ProtoWriter.EndSubItem(token, dest);
    }
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  private static SReadOneMailProto Read(SReadOneMailProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SReadOneMailProto(), source);
          SubItemToken token = ProtoReader.StartSubItem(source);
          // The existing mailData is passed in, so a repeated field 1 merges into the same object.
          MailDataMsgProto mailData = PBMessageSerializer.Read(instance.mailData, source);
          ProtoReader.EndSubItem(token, source);
          if (mailData != null)
          {
            instance.mailData = mailData;
            break;
          }
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SReadOneMailProto(), source);
          source.AppendExtensionData(instance);
          break;
      }
    }
    if (instance == null)
      ProtoReader.NoteObject(instance = new SReadOneMailProto(), source);
    return instance;
  }

  /// <summary>
  /// Each list entry gets its own field-1 header and sub-item, with no packing. For example, a list
  /// of three mails writes three field-1 records in list order, and an empty or null list writes
  /// none.
  /// </summary>
  private static void Write(SRefreshAllMailProto obj, ProtoWriter dest)
  {
    if (obj.GetType() != typeof (SRefreshAllMailProto))
      TypeModel.ThrowUnexpectedSubtype(typeof (SRefreshAllMailProto), obj.GetType());
    List<MailDataMsgProto> mailData = obj.mailData;
    if (mailData != null)
    {
      foreach (MailDataMsgProto item in mailData)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
        PBMessageSerializer.Write(item, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoWriter.AppendExtensionData(obj, dest);
  }

  /// <summary>
  /// Gathers field-1 records into a MailDataMsgProto list, one new element per record. A run of
  /// consecutive field-1 records is consumed inside a single switch branch.
  /// </summary>
  private static SRefreshAllMailProto Read(SRefreshAllMailProto instance, ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SRefreshAllMailProto(), source);
          List<MailDataMsgProto> mailData = instance.mailData;
          if (mailData == null)
            mailData = new List<MailDataMsgProto>();
          // The loop below goes on only while the next header is field 1 again. Any other field
          // ends the run and goes back to the outer switch.
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(source);
            // Null is passed, so each record builds a new element instead of merging into the one
            // before.
            MailDataMsgProto item = PBMessageSerializer.Read((MailDataMsgProto) null, source);
            ProtoReader.EndSubItem(token, source);
            // Elements are added in stream order, so the list order matches the write order.
            mailData.Add(item);
          }
          while (source.TryReadFieldHeader(fieldNumber));
          break;
        default:
          if (instance == null)
            ProtoReader.NoteObject(instance = new SRefreshAllMailProto(), source);
          // Any field other than 1 is kept as extension data.
          source.AppendExtensionData(instance);
          break;
      }
    }
    // With no records at all, a new instance is still returned.
    if (instance == null)
      ProtoReader.NoteObject(instance = new SRefreshAllMailProto(), source);
    return instance;
  }
}
