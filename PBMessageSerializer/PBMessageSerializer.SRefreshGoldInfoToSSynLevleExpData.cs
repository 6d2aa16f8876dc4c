public sealed partial class PBMessageSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Serializes a gold refresh message. The check accepts only the exact SRefreshGoldInfoProto
	/// type, so an instance of a derived class goes to ThrowUnexpectedSubtype before any field is
	/// written.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SRefreshGoldInfoProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SRefreshGoldInfoProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SRefreshGoldInfoProto), instance.GetType());
		}
		// Integers are always written, even 0, so this field is present in every message.
		// WriteInt32 is a plain varint: 300 takes two bytes (0xAC 0x02), while any negative value
		// takes ten.
		// The tag fits in one byte: (1 << 3) | 0 = 8.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.gold, writer);
		// Fields that an earlier Read could not match were stored on the instance as extension
		// data. They are written back here, after the known field, so a message that is read and
		// then written again keeps them.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns zero at the end of the message. The instance
	/// passed in is either an existing object to merge into or null. When it is null, the object is
	/// created on the first field, or after the loop if there are no fields, so the result is never
	/// null.
	/// </summary>
	private static com.belrario.tank.protobuf.SRefreshGoldInfoProto Read(com.belrario.tank.protobuf.SRefreshGoldInfoProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			// Any field number other than 1 is kept as extension data on the instance rather than
			// dropped, and the matching Write sends it out again.
			if (num != 1) {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
					// NoteObject registers the new object with the reader right after it is
					// created, before any field is read into it. The same create-and-register pair
					// sits in every branch, so whichever field arrives first creates the object.
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// If field 1 appears twice, each read overwrites the previous one, so the last
				// value wins: gold 5 followed by gold 9 leaves 9.
				instance.gold = reader.ReadInt32();
			}
		}
		// Reached with a null instance only when the message held no fields at all. The fresh
		// object then keeps gold at its default.
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SRemoveDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SRemoveDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SRemoveDataProto), instance.GetType());
		}
		// sid is left out only when it is null. An empty string is still written, as tag 10, which
		// is (1 << 3) | 2 for a length-delimited field, followed by a zero length byte.
		string sid = instance.sid;
		if (sid != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(sid, writer);
		}
		// Unknown fields kept by Read are appended after sid.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Uses the same loop shape as the gold reader. The only known field is string field 1, and
	/// everything else becomes extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SRemoveDataProto Read(com.belrario.tank.protobuf.SRemoveDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				string sid = reader.ReadString();
				// A null from ReadString leaves any sid already on a merged instance as it was,
				// instead of clearing it.
				if (sid != null) {
					instance.sid = sid;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SRemoveDataProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSendBulletProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSendBulletProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSendBulletProto), instance.GetType());
		}
		// Unlike in SRemoveDataProto, sid is left out when it is empty as well as when it is null.
		// A reader then sees no field 1 and keeps whatever sid its instance already has.
		string sid = instance.sid;
		if (sid != null) {
			if (sid != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(sid, writer);
			}
		}
		// bid, by contrast, is written whenever it is non-null, even when it is an empty string.
		string bid = instance.bid;
		if (bid != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(bid, writer);
		}
		// The four coordinates follow in field order 3 to 6, with one-byte headers 24, 32, 40 and
		// 48 ((n << 3) | 0). Each one is written even when it is zero.
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.posX, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.posY, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.tarX, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.tarY, writer);
		// Extension data goes last, after all six known fields.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Fills a bullet message, merging into the given instance when one is passed. Fields may
	/// arrive in any order, because each header is dispatched on its own number.
	/// </summary>
	private static com.belrario.tank.protobuf.SSendBulletProto Read(com.belrario.tank.protobuf.SSendBulletProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			// text is shared by the two string branches, 1 and 2, and holds the value only until
			// the null check.
			string text;
			// The nested ifs test field numbers 1 to 6 in turn. The innermost else is reached for
			// any other number and keeps that field as extension data.
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (num != 4) {
							if (num != 5) {
								if (num != 6) {
									if (instance == null) {
										instance = new com.belrario.tank.protobuf.SSendBulletProto();
										ProtoBuf.ProtoReader.NoteObject(instance, reader);
									}
									reader.AppendExtensionData(instance);
								} else {
									if (instance == null) {
										instance = new com.belrario.tank.protobuf.SSendBulletProto();
										ProtoBuf.ProtoReader.NoteObject(instance, reader);
									}
									// tarY, tarX, posY and posX are assigned straight from the
									// varint, so a repeated field overwrites the earlier value.
									instance.tarY = reader.ReadInt32();
								}
							} else {
								if (instance == null) {
									instance = new com.belrario.tank.protobuf.SSendBulletProto();
									ProtoBuf.ProtoReader.NoteObject(instance, reader);
								}
								instance.tarX = reader.ReadInt32();
							}
						} else {
							if (instance == null) {
								instance = new com.belrario.tank.protobuf.SSendBulletProto();
								ProtoBuf.ProtoReader.NoteObject(instance, reader);
							}
							instance.posY = reader.ReadInt32();
						}
					} else {
						if (instance == null) {
							instance = new com.belrario.tank.protobuf.SSendBulletProto();
							ProtoBuf.ProtoReader.NoteObject(instance, reader);
						}
						instance.posX = reader.ReadInt32();
					}
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSendBulletProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// bid is assigned only when ReadString returns non-null, the same rule as for
					// sid below.
					text = reader.ReadString();
					if (text != null) {
						instance.bid = text;
					}
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSendBulletProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSendBulletProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes a mail notice whose single known field is a nested message.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSendNewMailProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSendNewMailProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSendNewMailProto), instance.GetType());
		}
		com.belrario.tank.protobuf.MailDataMsgProto mailData = instance.mailData;
		// A null mailData omits field 1 entirely, so no empty nested body is written.
		if (mailData != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// The nested body goes out as field 1 with tag 10, between StartSubItem and
			// EndSubItem, which frame it as a length-delimited body inside this message. The token
			// from StartSubItem must be handed to the matching EndSubItem, and the two calls must
			// stay paired around the inner Write.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(mailData, writer);
			// This call resolves by overload to the Write for MailDataMsgProto, not to this
			// method.
			Write(mailData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a mail notice. Besides field 1, only extension data is recognised.
	/// </summary>
	private static com.belrario.tank.protobuf.SSendNewMailProto Read(com.belrario.tank.protobuf.SSendNewMailProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSendNewMailProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSendNewMailProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// StartSubItem limits the reader to the nested body. The inner Read's loop
				// therefore sees ReadFieldHeader return zero at the end of that body rather than
				// at the end of the outer message.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The current mailData is passed in, so a second field 1 merges into the object
				// read earlier instead of starting a new one.
				com.belrario.tank.protobuf.MailDataMsgProto mailData = Read(instance.mailData, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// mailData is assigned only when the inner Read returns non-null.
				if (mailData != null) {
					instance.mailData = mailData;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSendNewMailProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Fields go out in order 1 to 4. The two strings are written only when non-null, and the two
	/// counts are always written.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SShareInfoProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SShareInfoProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SShareInfoProto), instance.GetType());
		}
		string shareId = instance.shareId;
		if (shareId != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(shareId, writer);
		}
		// dayTimes and allTime use headers 16 and 24 and are written even when zero.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.dayTimes, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.allTime, writer);
		// shareUrl is written after the counts as field 4, with tag 34, when it is non-null. An
		// empty string still produces the field.
		string shareUrl = instance.shareUrl;
		if (shareUrl != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(shareUrl, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads share info. String fields 1 and 4 keep the old value when ReadString returns null. Int
	/// fields 2 and 3 overwrite on every occurrence.
	/// </summary>
	private static com.belrario.tank.protobuf.SShareInfoProto Read(com.belrario.tank.protobuf.SShareInfoProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (num != 4) {
							if (instance == null) {
								instance = new com.belrario.tank.protobuf.SShareInfoProto();
								ProtoBuf.ProtoReader.NoteObject(instance, reader);
							}
							reader.AppendExtensionData(instance);
						} else {
							if (instance == null) {
								instance = new com.belrario.tank.protobuf.SShareInfoProto();
								ProtoBuf.ProtoReader.NoteObject(instance, reader);
							}
							text = reader.ReadString();
							if (text != null) {
								instance.shareUrl = text;
							}
						}
					} else {
						if (instance == null) {
							instance = new com.belrario.tank.protobuf.SShareInfoProto();
							ProtoBuf.ProtoReader.NoteObject(instance, reader);
						}
						instance.allTime = reader.ReadInt32();
					}
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SShareInfoProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.dayTimes = reader.ReadInt32();
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SShareInfoProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				if (text != null) {
					instance.shareId = text;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SShareInfoProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Follows the same nested pattern as the mail notice: field 1 holds a length-delimited
	/// SignInMsgDataProto body and is skipped when null.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSignInDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSignInDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSignInDataProto), instance.GetType());
		}
		com.belrario.tank.protobuf.SignInMsgDataProto signInData = instance.signInData;
		if (signInData != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// The token from StartSubItem must reach the matching EndSubItem once the Write
			// overload for SignInMsgDataProto has finished.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(signInData, writer);
			Write(signInData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads sign-in data. Field 1 is a nested body and any other field becomes extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSignInDataProto Read(com.belrario.tank.protobuf.SSignInDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSignInDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				reader.AppendExtensionData(instance);
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSignInDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// The nested read is bounded by StartSubItem and EndSubItem. The existing
				// signInData is passed in, so repeated occurrences merge into one object.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				com.belrario.tank.protobuf.SignInMsgDataProto signInData = Read(instance.signInData, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (signInData != null) {
					instance.signInData = signInData;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSignInDataProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// money is always written as field 1. After it, each list element is written as its own field
	/// 2 entry, so three skins produce three tag-18 headers, each followed by a length and the
	/// element body.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSkinViewProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSkinViewProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSkinViewProto), instance.GetType());
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.money, writer);
		System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto> skinList = instance.skinList;
		// A null list and an empty list both write nothing for field 2, so a reader cannot tell
		// the two apart.
		if (skinList != null) {
			foreach (com.belrario.tank.protobuf.SkinDataProto item in skinList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a skin view: money from field 1, skin entries from field 2, and anything else as
	/// extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSkinViewProto Read(com.belrario.tank.protobuf.SSkinViewProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (num != 2) {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSkinViewProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.AppendExtensionData(instance);
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSkinViewProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// When the instance already has a list, elements are added to it, so merging
					// appends entries instead of replacing them.
					System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto> skinList = instance.skinList;
					if (skinList == null) {
						skinList = new System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto>();
					}
					// The first element's header was already consumed by ReadFieldHeader. After
					// each element, TryReadFieldHeader(num) consumes the next header only if it is
					// field 2 again, so a run of adjacent elements is read here in one pass. An
					// element that comes after some other field is handled on a later pass of the
					// outer loop.
					do {
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Null is passed so that each element is a new object, never merged into
						// the previous one.
						com.belrario.tank.protobuf.SkinDataProto item = Read((com.belrario.tank.protobuf.SkinDataProto)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
						skinList.Add(item);
					}
					while (reader.TryReadFieldHeader(num));
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSkinViewProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// money overwrites on each occurrence, like the other int fields.
				instance.money = reader.ReadInt32();
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSkinViewProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Both ids are written only when they are non-null and non-empty. An object with both ids
	/// empty writes nothing but its extension data, an empty body.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSmallChipRemoveDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto), instance.GetType());
		}
		string sid = instance.sid;
		if (sid != null) {
			if (sid != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(sid, writer);
			}
		}
		string chipId = instance.chipId;
		if (chipId != null) {
			if (chipId != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(chipId, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads the two string ids. Field 1 goes to sid and field 2 to chipId, each assigned only when
	/// ReadString returns non-null.
	/// </summary>
	private static com.belrario.tank.protobuf.SSmallChipRemoveDataProto Read(com.belrario.tank.protobuf.SSmallChipRemoveDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.AppendExtensionData(instance);
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					text = reader.ReadString();
					if (text != null) {
						instance.chipId = text;
					}
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// sid is written whenever it is non-null, even when empty. x, y and weight always follow as
	/// fields 2 to 4, with headers 16, 24 and 32.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSynDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSynDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSynDataProto), instance.GetType());
		}
		string sid = instance.sid;
		if (sid != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(sid, writer);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.x, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.y, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.weight, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads sync data. Field 1 is a string, fields 2 to 4 are varints that overwrite on repeat,
	/// and every other number goes to extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSynDataProto Read(com.belrario.tank.protobuf.SSynDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					if (num != 3) {
						if (num != 4) {
							if (instance == null) {
								instance = new com.belrario.tank.protobuf.SSynDataProto();
								ProtoBuf.ProtoReader.NoteObject(instance, reader);
							}
							reader.AppendExtensionData(instance);
						} else {
							if (instance == null) {
								instance = new com.belrario.tank.protobuf.SSynDataProto();
								ProtoBuf.ProtoReader.NoteObject(instance, reader);
							}
							instance.weight = reader.ReadInt32();
						}
					} else {
						if (instance == null) {
							instance = new com.belrario.tank.protobuf.SSynDataProto();
							ProtoBuf.ProtoReader.NoteObject(instance, reader);
						}
						instance.y = reader.ReadInt32();
					}
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSynDataProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.x = reader.ReadInt32();
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSynDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSynDataProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Numbering starts at field 2, with tags 16 and 24, and no field 1 is written.
	/// </summary>
	private static void Write(com.belrario.tank.protobuf.SSynLevleExpDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (instance.GetType() != typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto), instance.GetType());
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.level, writer);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(instance.nowExp, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Because only fields 2 and 3 are known, a field 1 in the input falls to the extension branch
	/// and is kept rather than read into level.
	/// </summary>
	private static com.belrario.tank.protobuf.SSynLevleExpDataProto Read(com.belrario.tank.protobuf.SSynLevleExpDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			// Field 2 sets level and field 3 sets nowExp. Each overwrites on repeat, so level 4
			// followed by level 5 leaves 5.
			if (num != 2) {
				if (num != 3) {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.AppendExtensionData(instance);
				} else {
					if (instance == null) {
						instance = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.nowExp = reader.ReadInt32();
				}
			} else {
				if (instance == null) {
					instance = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				instance.level = reader.ReadInt32();
			}
		}
		// An input with no fields still yields an object, with level and nowExp left at their
		// defaults.
		if (instance == null) {
			instance = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}
}
