/*
 * Converts two message types to and from the protobuf wire format, and routes every registered
 * message type to its own converter by an integer key. GetKeyImpl looks the key up in the shared
 * knownTypes dictionary, and Serialize and Deserialize switch on that key to reach the matching
 * Write or Read overload. Each Write emits its fields in tag order and finishes by copying any
 * unknown fields it kept. Each Read loops over field headers until the current message or sub-item
 * ends, creating the target object only when it first needs it. Repeated RankDataProto fields are
 * read and written one length-prefixed sub-item per element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PBMessageSerializer : TypeModel
{
    // Implementation from TypeModel.
    protected override int GetKeyImpl(System.Type type) {
        // The key found here is the value that Serialize and Deserialize switch on, so an entry in
        // knownTypes and a case in both switches must name the same type.
        int key;
        if (knownTypes.TryGetValue(type, out key)) return key;
        // -1 marks a type with no key in this model; neither switch has a case for it.
        return -1;
    }

    /// <summary>
    /// Encodes the string field 1 and the two integer fields 2 and 3, then any extension data, into
    /// the current message or sub-item of dest.
    /// </summary>
    static void Write(com.belrario.tank.protobuf.SUpDataTopProto obj, ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass would carry members this method never
        // writes, so it is rejected with an exception rather than silently cut down.
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.SUpDataTopProto)) TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SUpDataTopProto), obj.GetType());
        global::System.String bestN = obj.bestN;
        // Both null and the empty string are left out, so a reader never receives an empty bestN
        // and keeps whatever value the object starts with.
        if (bestN != null && bestN != "")
        {
            // The header packs field number and wire type as (1 << 3) | 2 = 10, with 2 meaning a
            // length-prefixed string.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(bestN, dest);
        }
        // bestW and errorCode are written even when zero, unlike bestN, so they always appear on
        // the wire.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        // Int32 is written as a plain varint without zigzag, so a negative value such as -1 costs
        // ten bytes, while 0 to 127 fit in one.
        ProtoWriter.WriteInt32(obj.bestW, dest);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.errorCode, dest);
        // Re-emits fields that Read saw but had no case for, so a message passed through this
        // model keeps tags it does not know.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// obj may be an existing instance to merge into; fields present on the wire overwrite its
    /// values and absent fields leave them alone.
    /// </summary>
    static com.belrario.tank.protobuf.SUpDataTopProto Read(com.belrario.tank.protobuf.SUpDataTopProto obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop.
        while((num = source.ReadFieldHeader()) > 0)
        switch (num) {
        case 1:
            // The instance is created lazily and registered with the reader through NoteObject, so
            // the reader tracks the object this call returns.
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SUpDataTopProto(), source);
            }
            global::System.String bestN = source.ReadString();
            // A null from the reader leaves the previous bestN in place rather than clearing it.
            if(bestN != null) obj.bestN = bestN;
            break;
        case 2:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SUpDataTopProto(), source);
            }
            // A repeated tag 2 simply overwrites, so the last occurrence on the wire wins.
            obj.bestW = source.ReadInt32();
            break;
        case 3:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SUpDataTopProto(), source);
            }
            obj.errorCode = source.ReadInt32();
            break;
        default:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SUpDataTopProto(), source);
            }
            // Any tag other than 1 to 3 is kept as extension data on obj, which is what Write
            // later replays through AppendExtensionData.
            source.AppendExtensionData(obj);
            break;
        }
        // An empty payload never enters the loop, so this creates a default instance and the
        // method never returns null.
        if(obj == null) {
            ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SUpDataTopProto(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes four integer fields, two optional strings and two repeated lists of RankDataProto, in
    /// tag order 1 to 8.
    /// </summary>
    static void Write(com.belrario.tank.protobuf.SViewRankProto obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(com.belrario.tank.protobuf.SViewRankProto)) TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SViewRankProto), obj.GetType());
        // Fields 1 to 4 are always written, including zeros.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.myWRank, dest);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.myHRank, dest);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.myMaxWeight, dest);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.myMaxKill, dest);
        global::System.String myGlobalWRankRate = obj.myGlobalWRankRate;
        // Only null is skipped here; an empty string is still written as field 5 with length 0,
        // unlike bestN above.
        if (myGlobalWRankRate != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(myGlobalWRankRate, dest);
        }
        global::System.String myGlobalHRankRate = obj.myGlobalHRankRate;
        if (myGlobalHRankRate != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(myGlobalHRankRate, dest);
        }
        global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto> wRank = obj.wRank;
        if (wRank != null)
        {
            // Each element becomes its own field 7 entry rather than one packed block, so a list
            // of three ranks produces three separate field 7 headers.
            foreach (var subItem in wRank)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                // StartSubItem reserves the length prefix for the nested message and returns a
                // token; EndSubItem needs that same token to fill in the length once the element
                // is written.
                var token = ProtoWriter.StartSubItem(subItem, dest);
                // Calls the RankDataProto overload of Write, which writes the element's own fields
                // inside the sub-item.
                Write(subItem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // hRank uses the same one-entry-per-element layout as wRank, under tag 8.
        global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto> hRank = obj.hRank;
        if (hRank != null)
        {
            foreach (var subItem in hRank)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(subItem, dest);
                Write(subItem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Unknown fields kept from an earlier Read are appended after the known tags 1 to 8.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes SViewRankProto, merging into obj when one is given and creating it otherwise, the
    /// same way as the SUpDataTopProto reader.
    /// </summary>
    static com.belrario.tank.protobuf.SViewRankProto Read(com.belrario.tank.protobuf.SViewRankProto obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        switch (num) {
        case 1:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            // Integer fields keep the last value seen if a tag repeats.
            obj.myWRank = source.ReadInt32();
            break;
        case 2:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            obj.myHRank = source.ReadInt32();
            break;
        case 3:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            obj.myMaxWeight = source.ReadInt32();
            break;
        case 4:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            obj.myMaxKill = source.ReadInt32();
            break;
        case 5:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            global::System.String myGlobalWRankRate = source.ReadString();
            // As with field 5, a null string from the reader leaves the field unchanged.
            if(myGlobalWRankRate != null) obj.myGlobalWRankRate = myGlobalWRankRate;
            break;
        case 6:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            global::System.String myGlobalHRankRate = source.ReadString();
            if(myGlobalHRankRate != null) obj.myGlobalHRankRate = myGlobalHRankRate;
            break;
        case 7:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            // When obj already holds a wRank list, new entries are appended to it, so merging into
            // an existing object keeps its earlier ranks ahead of the decoded ones.
            global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto> wRank = obj.wRank;
            if (wRank == null)
            {
                wRank = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto>();
            }
            // The loop below keeps going only while the next header repeats field 7.
            do
            {
                // StartSubItem reads the length prefix and bounds the reader to this element, so
                // the nested Read stops at the element's end rather than the message's end.
                var token = ProtoReader.StartSubItem(source);
                // Passing null makes the RankDataProto reader create a fresh element for each
                // entry instead of reusing one.
                com.belrario.tank.protobuf.RankDataProto item = Read((com.belrario.tank.protobuf.RankDataProto)null, source);
                ProtoReader.EndSubItem(token, source);
                // Elements are added in wire order, so the list order matches the order the writer
                // used.
                wRank.Add(item);
            }
            while (source.TryReadFieldHeader(num));
            break;
        // Runs of consecutive tag 8 entries are consumed by the loop below; if entries interleave,
        // for example headers 8, 8, 7, 8, the loop reads two, case 7 handles the next, and case 8
        // is entered again for the last.
        case 8:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            // As with wRank, an existing hRank list on obj is appended to rather than replaced.
            global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto> hRank = obj.hRank;
            if (hRank == null)
            {
                hRank = new global::System.Collections.Generic.List<com.belrario.tank.protobuf.RankDataProto>();
            }
            do
            {
                // Each element is bounded by its own length prefix, and EndSubItem must receive
                // the matching token before the next header is read.
                var token = ProtoReader.StartSubItem(source);
                com.belrario.tank.protobuf.RankDataProto item = Read((com.belrario.tank.protobuf.RankDataProto)null, source);
                ProtoReader.EndSubItem(token, source);
                hRank.Add(item);
            }
            while (source.TryReadFieldHeader(num));
            break;
        // Tags above 8 or unknown to this reader are preserved as extension data so a later Write
        // can send them back out.
        default:
            if(obj == null) {
                ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
            }
            source.AppendExtensionData(obj);
            break;
        }
        // With no fields on the wire the caller still gets a default SViewRankProto, never null.
        if(obj == null) {
            ProtoReader.NoteObject(obj = new com.belrario.tank.protobuf.SViewRankProto(), source);
        }
        return obj;
    }

    /// <summary>
    /// Dispatches an object to its type-specific Write by the key GetKeyImpl produced; value must
    /// be exactly the type the key names, or the cast throws InvalidCastException.
    /// </summary>
    protected override void Serialize(System.Int32 key, object value, ProtoWriter dest)
    {
        // Keys run from 0 to 53; any other key matches no case and the method returns without
        // writing anything.
        switch (key) {
        case 0:
            // Every case follows the same shape: cast, call the overload for that type, return, so
            // adding a type means adding a case here, in Deserialize and in knownTypes with the
            // same key.
            Write((com.belrario.tank.protobuf.CBulletHitProto)value, dest);
            return;
        case 1:
            Write((com.belrario.tank.protobuf.CChangeHeadURLProto)value, dest);
            return;
        case 2:
            Write((com.belrario.tank.protobuf.CChNameProto)value, dest);
            return;
        case 3:
            Write((com.belrario.tank.protobuf.ChipDataProto)value, dest);
            return;
        case 4:
            Write((com.belrario.tank.protobuf.CHitChipDataProto)value, dest);
            return;
        case 5:
            Write((com.belrario.tank.protobuf.CHitDataProto)value, dest);
            return;
        case 6:
            Write((com.belrario.tank.protobuf.CHitSmallChipDataProto)value, dest);
            return;
        case 7:
            Write((com.belrario.tank.protobuf.CloginProto)value, dest);
            return;
        case 8:
            Write((com.belrario.tank.protobuf.CModifyInfoProto)value, dest);
            return;
        case 9:
            Write((com.belrario.tank.protobuf.CMoveDataProto)value, dest);
            return;
        case 10:
            Write((com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto)value, dest);
            return;
        case 11:
            Write((com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto)value, dest);
            return;
        case 12:
            Write((com.belrario.tank.protobuf.CReadOneMailProto)value, dest);
            return;
        case 13:
            Write((com.belrario.tank.protobuf.CReBornpDataProto)value, dest);
            return;
        case 14:
            Write((com.belrario.tank.protobuf.CRefreshAllMailProto)value, dest);
            return;
        case 15:
            Write((com.belrario.tank.protobuf.CSendBulletProto)value, dest);
            return;
        case 16:
            Write((com.belrario.tank.protobuf.CShareInfoProto)value, dest);
            return;
        case 17:
            Write((com.belrario.tank.protobuf.CSignInDataProto)value, dest);
            return;
        case 18:
            Write((com.belrario.tank.protobuf.CSkinBuyProto)value, dest);
            return;
        case 19:
            Write((com.belrario.tank.protobuf.CSkinCHProto)value, dest);
            return;
        case 20:
            Write((com.belrario.tank.protobuf.CSkinViewProto)value, dest);
            return;
        case 21:
            Write((com.belrario.tank.protobuf.CTopEnterProto)value, dest);
            return;
        case 22:
            Write((com.belrario.tank.protobuf.CUpDataTopProto)value, dest);
            return;
        case 23:
            Write((com.belrario.tank.protobuf.CViewRankProto)value, dest);
            return;
        case 24:
            Write((com.belrario.tank.protobuf.MailDataMsgProto)value, dest);
            return;
        case 25:
            // Key 25 reaches the same RankDataProto writer used for each list element in the
            // SViewRankProto writer.
            Write((com.belrario.tank.protobuf.RankDataProto)value, dest);
            return;
        case 26:
            Write((com.belrario.tank.protobuf.SaddChipDataProto)value, dest);
            return;
        case 27:
            Write((com.belrario.tank.protobuf.SBornDataProto)value, dest);
            return;
        case 28:
            Write((com.belrario.tank.protobuf.SBulletHitDataProto)value, dest);
            return;
        case 29:
            Write((com.belrario.tank.protobuf.SChangeHeadURLProto)value, dest);
            return;
        case 30:
            Write((com.belrario.tank.protobuf.SChipRemoveDataProto)value, dest);
            return;
        case 31:
            Write((com.belrario.tank.protobuf.SChNameProto)value, dest);
            return;
        case 32:
            Write((com.belrario.tank.protobuf.SHitDataProto)value, dest);
            return;
        case 33:
            Write((com.belrario.tank.protobuf.SignInMsgDataProto)value, dest);
            return;
        case 34:
            Write((com.belrario.tank.protobuf.SInitInstanceDataProto)value, dest);
            return;
        case 35:
            Write((com.belrario.tank.protobuf.SInstanceEndProto)value, dest);
            return;
        case 36:
            Write((com.belrario.tank.protobuf.SkinDataProto)value, dest);
            return;
        case 37:
            Write((com.belrario.tank.protobuf.SloginProto)value, dest);
            return;
        case 38:
            Write((com.belrario.tank.protobuf.SModifyInfoProto)value, dest);
            return;
        case 39:
            Write((com.belrario.tank.protobuf.SMoveDataProto)value, dest);
            return;
        case 40:
            Write((com.belrario.tank.protobuf.SReadOneMailProto)value, dest);
            return;
        case 41:
            Write((com.belrario.tank.protobuf.SRefreshAllMailProto)value, dest);
            return;
        case 42:
            Write((com.belrario.tank.protobuf.SRefreshGoldInfoProto)value, dest);
            return;
        case 43:
            Write((com.belrario.tank.protobuf.SRemoveDataProto)value, dest);
            return;
        case 44:
            Write((com.belrario.tank.protobuf.SSendBulletProto)value, dest);
            return;
        case 45:
            Write((com.belrario.tank.protobuf.SSendNewMailProto)value, dest);
            return;
        case 46:
            Write((com.belrario.tank.protobuf.SShareInfoProto)value, dest);
            return;
        case 47:
            Write((com.belrario.tank.protobuf.SSignInDataProto)value, dest);
            return;
        case 48:
            Write((com.belrario.tank.protobuf.SSkinViewProto)value, dest);
            return;
        case 49:
            Write((com.belrario.tank.protobuf.SSmallChipRemoveDataProto)value, dest);
            return;
        case 50:
            Write((com.belrario.tank.protobuf.SSynDataProto)value, dest);
            return;
        case 51:
            Write((com.belrario.tank.protobuf.SSynLevleExpDataProto)value, dest);
            return;
        case 52:
            // Keys 52 and 53 lead to the two Write overloads defined above.
            Write((com.belrario.tank.protobuf.SUpDataTopProto)value, dest);
            return;
        case 53:
            Write((com.belrario.tank.protobuf.SViewRankProto)value, dest);
            return;
        }
    }

    /// <summary>
    /// Dispatches to the type-specific Read by key; value may be null, which the cast allows, and
    /// then the Read creates the instance it returns.
    /// </summary>
    protected override object Deserialize(System.Int32 key, object value, ProtoReader source)
    {
        // The key-to-type pairs here must match those in Serialize exactly, or data written as one
        // type would be read back as another.
        switch (key) {
        case 0:
            // The returned object is the one Read produced, which is value itself when value was
            // non-null and a new instance otherwise.
            return Read((com.belrario.tank.protobuf.CBulletHitProto)value, source);
        case 1:
            return Read((com.belrario.tank.protobuf.CChangeHeadURLProto)value, source);
        case 2:
            return Read((com.belrario.tank.protobuf.CChNameProto)value, source);
        case 3:
            return Read((com.belrario.tank.protobuf.ChipDataProto)value, source);
        case 4:
            return Read((com.belrario.tank.protobuf.CHitChipDataProto)value, source);
        case 5:
            return Read((com.belrario.tank.protobuf.CHitDataProto)value, source);
        case 6:
            return Read((com.belrario.tank.protobuf.CHitSmallChipDataProto)value, source);
        case 7:
            return Read((com.belrario.tank.protobuf.CloginProto)value, source);
        case 8:
            return Read((com.belrario.tank.protobuf.CModifyInfoProto)value, source);
        case 9:
            return Read((com.belrario.tank.protobuf.CMoveDataProto)value, source);
        case 10:
            return Read((com.belrario.tank.protobuf.COneKeyGetAllMailRewardProto)value, source);
        case 11:
            return Read((com.belrario.tank.protobuf.COneKeyRemoveHadReadMailProto)value, source);
        case 12:
            return Read((com.belrario.tank.protobuf.CReadOneMailProto)value, source);
        case 13:
            return Read((com.belrario.tank.protobuf.CReBornpDataProto)value, source);
        case 14:
            return Read((com.belrario.tank.protobuf.CRefreshAllMailProto)value, source);
        case 15:
            return Read((com.belrario.tank.protobuf.CSendBulletProto)value, source);
        case 16:
            return Read((com.belrario.tank.protobuf.CShareInfoProto)value, source);
        case 17:
            return Read((com.belrario.tank.protobuf.CSignInDataProto)value, source);
        case 18:
            return Read((com.belrario.tank.protobuf.CSkinBuyProto)value, source);
        case 19:
            return Read((com.belrario.tank.protobuf.CSkinCHProto)value, source);
        case 20:
            return Read((com.belrario.tank.protobuf.CSkinViewProto)value, source);
        case 21:
            return Read((com.belrario.tank.protobuf.CTopEnterProto)value, source);
        case 22:
            return Read((com.belrario.tank.protobuf.CUpDataTopProto)value, source);
        case 23:
            return Read((com.belrario.tank.protobuf.CViewRankProto)value, source);
        case 24:
            return Read((com.belrario.tank.protobuf.MailDataMsgProto)value, source);
        case 25:
            // Key 25 uses the same RankDataProto reader that the list cases of SViewRankProto call
            // for each element.
            return Read((com.belrario.tank.protobuf.RankDataProto)value, source);
        case 26:
            return Read((com.belrario.tank.protobuf.SaddChipDataProto)value, source);
        case 27:
            return Read((com.belrario.tank.protobuf.SBornDataProto)value, source);
        case 28:
            return Read((com.belrario.tank.protobuf.SBulletHitDataProto)value, source);
        case 29:
            return Read((com.belrario.tank.protobuf.SChangeHeadURLProto)value, source);
        case 30:
            return Read((com.belrario.tank.protobuf.SChipRemoveDataProto)value, source);
        case 31:
            return Read((com.belrario.tank.protobuf.SChNameProto)value, source);
        case 32:
            return Read((com.belrario.tank.protobuf.SHitDataProto)value, source);
        case 33:
            return Read((com.belrario.tank.protobuf.SignInMsgDataProto)value, source);
        case 34:
            return Read((com.belrario.tank.protobuf.SInitInstanceDataProto)value, source);
        case 35:
            return Read((com.belrario.tank.protobuf.SInstanceEndProto)value, source);
        case 36:
            return Read((com.belrario.tank.protobuf.SkinDataProto)value, source);
        case 37:
            return Read((com.belrario.tank.protobuf.SloginProto)value, source);
        case 38:
            return Read((com.belrario.tank.protobuf.SModifyInfoProto)value, source);
        case 39:
            return Read((com.belrario.tank.protobuf.SMoveDataProto)value, source);
        case 40:
            return Read((com.belrario.tank.protobuf.SReadOneMailProto)value, source);
        case 41:
            return Read((com.belrario.tank.protobuf.SRefreshAllMailProto)value, source);
        case 42:
            return Read((com.belrario.tank.protobuf.SRefreshGoldInfoProto)value, source);
        case 43:
            return Read((com.belrario.tank.protobuf.SRemoveDataProto)value, source);
        case 44:
            return Read((com.belrario.tank.protobuf.SSendBulletProto)value, source);
        case 45:
            return Read((com.belrario.tank.protobuf.SSendNewMailProto)value, source);
        case 46:
            return Read((com.belrario.tank.protobuf.SShareInfoProto)value, source);
        case 47:
            return Read((com.belrario.tank.protobuf.SSignInDataProto)value, source);
        case 48:
            return Read((com.belrario.tank.protobuf.SSkinViewProto)value, source);
        case 49:
            return Read((com.belrario.tank.protobuf.SSmallChipRemoveDataProto)value, source);
        case 50:
            return Read((com.belrario.tank.protobuf.SSynDataProto)value, source);
        case 51:
            return Read((com.belrario.tank.protobuf.SSynLevleExpDataProto)value, source);
        case 52:
            // Keys 52 and 53 reach the two Read methods defined above, each of which never returns
            // null.
            return Read((com.belrario.tank.protobuf.SUpDataTopProto)value, source);
        case 53:
            return Read((com.belrario.tank.protobuf.SViewRankProto)value, source);
        default:
            // An unknown key produces null rather than an exception, so the caller must check for
            // it.
            return null;
        }
    }
}
