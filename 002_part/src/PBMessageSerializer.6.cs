public sealed partial class PBMessageSerializer : ProtoBuf.Meta.TypeModel {
	private static void Write(com.belrario.tank.protobuf.SRefreshGoldInfoProto instance, ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted; a subclass is rejected with an exception rather than
		// written with just the members this method knows.
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SRefreshGoldInfoProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SRefreshGoldInfoProto), ((object)instance).GetType());
		}
		// Integers are always written, even 0, so this field is present in every message.
		// WriteInt32 is a plain varint: 300 takes two bytes (0xAC 0x02), while any negative value
		// takes ten.
		int num = instance.gold;
		// The tag fits in one byte: (1 << 3) | 0 = 8.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		// Unknown fields captured by Read are written back after the known ones. A message that
		// passes through therefore keeps fields this build does not recognise.
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	private static com.belrario.tank.protobuf.SRefreshGoldInfoProto Read(com.belrario.tank.protobuf.SRefreshGoldInfoProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		// Fields may arrive in any order or more than once; for scalar fields the last value read
		// wins. ReadFieldHeader returns 0 at the end of the message or the current sub-item, which
		// ends the loop.
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				// The instance is created lazily on the first field. It is registered with
				// NoteObject before it is filled, so the reader's object tracking knows it before
				// any further data is read.
				if (instance == null) {
					com.belrario.tank.protobuf.SRefreshGoldInfoProto sRefreshGoldInfoProto = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
					ProtoBuf.ProtoReader.NoteObject((object)sRefreshGoldInfoProto, reader);
					instance = sRefreshGoldInfoProto;
				}
				// Unknown field numbers are stored on the instance, not dropped, so Write can emit
				// them again.
				reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SRefreshGoldInfoProto sRefreshGoldInfoProto2 = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
					ProtoBuf.ProtoReader.NoteObject((object)sRefreshGoldInfoProto2, reader);
					instance = sRefreshGoldInfoProto2;
				}
				int num2 = reader.ReadInt32();
				instance.gold = num2;
			}
		}
		// An empty message, or a sub-item with no fields, still yields a new registered instance
		// rather than null.
		if (instance == null) {
			com.belrario.tank.protobuf.SRefreshGoldInfoProto sRefreshGoldInfoProto3 = new com.belrario.tank.protobuf.SRefreshGoldInfoProto();
			ProtoBuf.ProtoReader.NoteObject((object)sRefreshGoldInfoProto3, reader);
			instance = sRefreshGoldInfoProto3;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SRemoveDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SRemoveDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SRemoveDataProto), ((object)instance).GetType());
		}
		string text = instance.sid;
		// Only null suppresses this field; an empty sid is still written as a zero-length string.
		if (text != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	private static com.belrario.tank.protobuf.SRemoveDataProto Read(com.belrario.tank.protobuf.SRemoveDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					com.belrario.tank.protobuf.SRemoveDataProto sRemoveDataProto = new com.belrario.tank.protobuf.SRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sRemoveDataProto, reader);
					instance = sRemoveDataProto;
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SRemoveDataProto sRemoveDataProto2 = new com.belrario.tank.protobuf.SRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sRemoveDataProto2, reader);
					instance = sRemoveDataProto2;
				}
				string text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SRemoveDataProto sRemoveDataProto3 = new com.belrario.tank.protobuf.SRemoveDataProto();
			ProtoBuf.ProtoReader.NoteObject((object)sRemoveDataProto3, reader);
			instance = sRemoveDataProto3;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSendBulletProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSendBulletProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSendBulletProto), ((object)instance).GetType());
		}
		string text = instance.sid;
		if (text != null) {
			// An empty sid is left off the wire, while bid below is written even when empty. A
			// reader then sees no field 1 and keeps whatever sid its instance already held.
			if (!(text == "")) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		string text2 = instance.bid;
		// Only null suppresses bid; an empty string is still sent as a zero-length field 2.
		if (text2 != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text2, writer);
		}
		int num = instance.posX;
		// The tag for field 3 as a varint is (3 << 3) | 0 = 24. Position and target are always
		// written, so a bullet at the origin still sends four zero-valued fields.
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		int num2 = instance.posY;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		int num3 = instance.tarX;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
		int num4 = instance.tarY;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// The branches match the field numbers in Write: 1 sid, 2 bid, 3 posX, 4 posY, 5 tarX, 6 tarY.
	/// Anything else goes to extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSendBulletProto Read(com.belrario.tank.protobuf.SSendBulletProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					int num2;
					if (num != 3) {
						if (num != 4) {
							if (num != 5) {
								if (num != 6) {
									if (instance == null) {
										com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto = new com.belrario.tank.protobuf.SSendBulletProto();
										ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto, reader);
										instance = sSendBulletProto;
									}
									reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
								} else {
									if (instance == null) {
										com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto2 = new com.belrario.tank.protobuf.SSendBulletProto();
										ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto2, reader);
										instance = sSendBulletProto2;
									}
									num2 = reader.ReadInt32();
									instance.tarY = num2;
								}
							} else {
								if (instance == null) {
									com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto3 = new com.belrario.tank.protobuf.SSendBulletProto();
									ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto3, reader);
									instance = sSendBulletProto3;
								}
								num2 = reader.ReadInt32();
								instance.tarX = num2;
							}
						} else {
							if (instance == null) {
								com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto4 = new com.belrario.tank.protobuf.SSendBulletProto();
								ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto4, reader);
								instance = sSendBulletProto4;
							}
							num2 = reader.ReadInt32();
							instance.posY = num2;
						}
					} else {
						if (instance == null) {
							com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto5 = new com.belrario.tank.protobuf.SSendBulletProto();
							ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto5, reader);
							instance = sSendBulletProto5;
						}
						num2 = reader.ReadInt32();
						instance.posX = num2;
					}
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto6 = new com.belrario.tank.protobuf.SSendBulletProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto6, reader);
						instance = sSendBulletProto6;
					}
					text = reader.ReadString();
					if (text != null) {
						instance.bid = text;
					}
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto7 = new com.belrario.tank.protobuf.SSendBulletProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto7, reader);
					instance = sSendBulletProto7;
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSendBulletProto sSendBulletProto8 = new com.belrario.tank.protobuf.SSendBulletProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSendBulletProto8, reader);
			instance = sSendBulletProto8;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSendNewMailProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSendNewMailProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSendNewMailProto), ((object)instance).GetType());
		}
		com.belrario.tank.protobuf.MailDataMsgProto mailData = instance.mailData;
		if (mailData != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// StartSubItem and EndSubItem bracket the nested write so its length prefix matches
			// the bytes written between them; the two calls must always pair up.
			ProtoBuf.SubItemToken val = ProtoBuf.ProtoWriter.StartSubItem((object)mailData, writer);
			Write(mailData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(val, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Field 1 holds the nested mail data; other field numbers are kept as extension data for Write
	/// to emit again.
	/// </summary>
	private static com.belrario.tank.protobuf.SSendNewMailProto Read(com.belrario.tank.protobuf.SSendNewMailProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					com.belrario.tank.protobuf.SSendNewMailProto sSendNewMailProto = new com.belrario.tank.protobuf.SSendNewMailProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSendNewMailProto, reader);
					instance = sSendNewMailProto;
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSendNewMailProto sSendNewMailProto2 = new com.belrario.tank.protobuf.SSendNewMailProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSendNewMailProto2, reader);
					instance = sSendNewMailProto2;
				}
				// The nested message is length-prefixed. StartSubItem limits the inner Read to
				// those bytes, and EndSubItem closes that window so the outer loop resumes after
				// it.
				ProtoBuf.SubItemToken val = ProtoBuf.ProtoReader.StartSubItem(reader);
				com.belrario.tank.protobuf.MailDataMsgProto mailData = instance.mailData;
				ProtoBuf.SubItemToken val2 = val;
				ProtoBuf.ProtoReader reader2 = reader;
				com.belrario.tank.protobuf.MailDataMsgProto mailData2 = mailData;
				// The current mailData is passed in, so a repeated field 1 in one stream is read
				// into that existing object instead of starting from empty.
				com.belrario.tank.protobuf.MailDataMsgProto val3 = Read(mailData2, reader2);
				ProtoBuf.ProtoReader.EndSubItem(val2, reader);
				com.belrario.tank.protobuf.MailDataMsgProto mailData3 = val3;
				if (mailData3 != null) {
					instance.mailData = mailData3;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSendNewMailProto sSendNewMailProto3 = new com.belrario.tank.protobuf.SSendNewMailProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSendNewMailProto3, reader);
			instance = sSendNewMailProto3;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SShareInfoProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SShareInfoProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SShareInfoProto), ((object)instance).GetType());
		}
		string text = instance.shareId;
		if (text != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text, writer);
		}
		int num = instance.dayTimes;
		// dayTimes and allTime are always written. shareId and shareUrl are written only when they
		// are not null.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		int num2 = instance.allTime;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		string text2 = instance.shareUrl;
		if (text2 != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text2, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Branches follow Write's numbering: 1 shareId, 2 dayTimes, 3 allTime, 4 shareUrl.
	/// </summary>
	private static com.belrario.tank.protobuf.SShareInfoProto Read(com.belrario.tank.protobuf.SShareInfoProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					int num2;
					if (num != 3) {
						if (num != 4) {
							if (instance == null) {
								com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto = new com.belrario.tank.protobuf.SShareInfoProto();
								ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto, reader);
								instance = sShareInfoProto;
							}
							reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
						} else {
							if (instance == null) {
								com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto2 = new com.belrario.tank.protobuf.SShareInfoProto();
								ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto2, reader);
								instance = sShareInfoProto2;
							}
							text = reader.ReadString();
							if (text != null) {
								instance.shareUrl = text;
							}
						}
					} else {
						if (instance == null) {
							com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto3 = new com.belrario.tank.protobuf.SShareInfoProto();
							ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto3, reader);
							instance = sShareInfoProto3;
						}
						num2 = reader.ReadInt32();
						instance.allTime = num2;
					}
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto4 = new com.belrario.tank.protobuf.SShareInfoProto();
						ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto4, reader);
						instance = sShareInfoProto4;
					}
					int num2 = reader.ReadInt32();
					instance.dayTimes = num2;
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto5 = new com.belrario.tank.protobuf.SShareInfoProto();
					ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto5, reader);
					instance = sShareInfoProto5;
				}
				text = reader.ReadString();
				if (text != null) {
					instance.shareId = text;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SShareInfoProto sShareInfoProto6 = new com.belrario.tank.protobuf.SShareInfoProto();
			ProtoBuf.ProtoReader.NoteObject((object)sShareInfoProto6, reader);
			instance = sShareInfoProto6;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSignInDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSignInDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSignInDataProto), ((object)instance).GetType());
		}
		com.belrario.tank.protobuf.SignInMsgDataProto signInData = instance.signInData;
		if (signInData != null) {
			// WireType.String marks a length-delimited field, which protobuf uses for nested
			// messages as well as text.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken val = ProtoBuf.ProtoWriter.StartSubItem((object)signInData, writer);
			Write(signInData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(val, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Field 1 holds the nested sign-in data; everything else is kept as extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSignInDataProto Read(com.belrario.tank.protobuf.SSignInDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num != 1) {
				if (instance == null) {
					com.belrario.tank.protobuf.SSignInDataProto sSignInDataProto = new com.belrario.tank.protobuf.SSignInDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSignInDataProto, reader);
					instance = sSignInDataProto;
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSignInDataProto sSignInDataProto2 = new com.belrario.tank.protobuf.SSignInDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSignInDataProto2, reader);
					instance = sSignInDataProto2;
				}
				ProtoBuf.SubItemToken val = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The existing signInData is handed to the nested Read, so a second field 1
				// continues filling the same object.
				com.belrario.tank.protobuf.SignInMsgDataProto signInData = instance.signInData;
				ProtoBuf.SubItemToken val2 = val;
				ProtoBuf.ProtoReader reader2 = reader;
				com.belrario.tank.protobuf.SignInMsgDataProto signInData2 = signInData;
				com.belrario.tank.protobuf.SignInMsgDataProto val3 = Read(signInData2, reader2);
				ProtoBuf.ProtoReader.EndSubItem(val2, reader);
				com.belrario.tank.protobuf.SignInMsgDataProto signInData3 = val3;
				if (signInData3 != null) {
					instance.signInData = signInData3;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSignInDataProto sSignInDataProto3 = new com.belrario.tank.protobuf.SSignInDataProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSignInDataProto3, reader);
			instance = sSignInDataProto3;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSkinViewProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSkinViewProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSkinViewProto), ((object)instance).GetType());
		}
		// money is written before the skins, but Read accepts the two fields in either order.
		int num = instance.money;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto> skinList = instance.skinList;
		if (skinList != null) {
			// One header per element, not a packed block. An empty list writes nothing, the same
			// as a null list.
			foreach (com.belrario.tank.protobuf.SkinDataProto item in (System.Collections.Generic.IEnumerable<com.belrario.tank.protobuf.SkinDataProto>)skinList) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken val = ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
				Write(item, writer);
				ProtoBuf.ProtoWriter.EndSubItem(val, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Field 1 is money and field 2 is the repeated skin list; other numbers are preserved as
	/// extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSkinViewProto Read(com.belrario.tank.protobuf.SSkinViewProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			if (num != 1) {
				if (num != 2) {
					if (instance == null) {
						com.belrario.tank.protobuf.SSkinViewProto sSkinViewProto = new com.belrario.tank.protobuf.SSkinViewProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSkinViewProto, reader);
						instance = sSkinViewProto;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SSkinViewProto sSkinViewProto2 = new com.belrario.tank.protobuf.SSkinViewProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSkinViewProto2, reader);
						instance = sSkinViewProto2;
					}
					// An existing list on the instance is reused, so reading into an object that
					// already has skins appends to them rather than replacing them.
					System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto> skinList = instance.skinList;
					if (skinList == null) {
						skinList = new System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto>();
					}
					num2 = reader.FieldNumber;
					// Each skin arrives as its own length-delimited field 2. TryReadFieldHeader
					// keeps consuming while the next header is field 2 again, so a run of N
					// adjacent skins is read in one pass. A later, separate run of field 2 comes
					// back through the outer loop.
					do {
						System.Collections.Generic.List<com.belrario.tank.protobuf.SkinDataProto> val = skinList;
						ProtoBuf.SubItemToken val2 = ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes every element a fresh object, so one skin's data is
						// never merged into another's.
						com.belrario.tank.protobuf.SkinDataProto val3 = Read((com.belrario.tank.protobuf.SkinDataProto)null, reader);
						ProtoBuf.ProtoReader.EndSubItem(val2, reader);
						val.Add(val3);
					}
					while (reader.TryReadFieldHeader(num2));
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSkinViewProto sSkinViewProto3 = new com.belrario.tank.protobuf.SSkinViewProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSkinViewProto3, reader);
					instance = sSkinViewProto3;
				}
				num2 = reader.ReadInt32();
				instance.money = num2;
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSkinViewProto sSkinViewProto4 = new com.belrario.tank.protobuf.SSkinViewProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSkinViewProto4, reader);
			instance = sSkinViewProto4;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSmallChipRemoveDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSmallChipRemoveDataProto), ((object)instance).GetType());
		}
		string text = instance.sid;
		if (text != null) {
			// Empty strings are skipped for both sid and chipId, so on the reading side an empty
			// value and an absent one look the same.
			if (!(text == "")) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
		}
		string text2 = instance.chipId;
		if (text2 != null) {
			if (!(text2 == "")) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text2, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Field 1 is sid and field 2 is chipId. An empty string omitted by Write simply leaves the
	/// property as it was.
	/// </summary>
	private static com.belrario.tank.protobuf.SSmallChipRemoveDataProto Read(com.belrario.tank.protobuf.SSmallChipRemoveDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					if (instance == null) {
						com.belrario.tank.protobuf.SSmallChipRemoveDataProto sSmallChipRemoveDataProto = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSmallChipRemoveDataProto, reader);
						instance = sSmallChipRemoveDataProto;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SSmallChipRemoveDataProto sSmallChipRemoveDataProto2 = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSmallChipRemoveDataProto2, reader);
						instance = sSmallChipRemoveDataProto2;
					}
					text = reader.ReadString();
					if (text != null) {
						instance.chipId = text;
					}
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSmallChipRemoveDataProto sSmallChipRemoveDataProto3 = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSmallChipRemoveDataProto3, reader);
					instance = sSmallChipRemoveDataProto3;
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSmallChipRemoveDataProto sSmallChipRemoveDataProto4 = new com.belrario.tank.protobuf.SSmallChipRemoveDataProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSmallChipRemoveDataProto4, reader);
			instance = sSmallChipRemoveDataProto4;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSynDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSynDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSynDataProto), ((object)instance).GetType());
		}
		string text = instance.sid;
		if (text != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(text, writer);
		}
		int num = instance.x;
		// x, y and weight are always written, including 0. A negative coordinate costs ten bytes
		// on the wire.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		int num2 = instance.y;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		int num3 = instance.weight;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Field 1 is sid, 2 is x, 3 is y and 4 is weight, matching Write. Any other number is kept as
	/// extension data.
	/// </summary>
	private static com.belrario.tank.protobuf.SSynDataProto Read(com.belrario.tank.protobuf.SSynDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			string text;
			if (num != 1) {
				if (num != 2) {
					int num2;
					if (num != 3) {
						if (num != 4) {
							if (instance == null) {
								com.belrario.tank.protobuf.SSynDataProto sSynDataProto = new com.belrario.tank.protobuf.SSynDataProto();
								ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto, reader);
								instance = sSynDataProto;
							}
							reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
						} else {
							if (instance == null) {
								com.belrario.tank.protobuf.SSynDataProto sSynDataProto2 = new com.belrario.tank.protobuf.SSynDataProto();
								ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto2, reader);
								instance = sSynDataProto2;
							}
							num2 = reader.ReadInt32();
							instance.weight = num2;
						}
					} else {
						if (instance == null) {
							com.belrario.tank.protobuf.SSynDataProto sSynDataProto3 = new com.belrario.tank.protobuf.SSynDataProto();
							ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto3, reader);
							instance = sSynDataProto3;
						}
						num2 = reader.ReadInt32();
						instance.y = num2;
					}
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SSynDataProto sSynDataProto4 = new com.belrario.tank.protobuf.SSynDataProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto4, reader);
						instance = sSynDataProto4;
					}
					int num2 = reader.ReadInt32();
					instance.x = num2;
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSynDataProto sSynDataProto5 = new com.belrario.tank.protobuf.SSynDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto5, reader);
					instance = sSynDataProto5;
				}
				text = reader.ReadString();
				if (text != null) {
					instance.sid = text;
				}
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSynDataProto sSynDataProto6 = new com.belrario.tank.protobuf.SSynDataProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSynDataProto6, reader);
			instance = sSynDataProto6;
		}
		return instance;
	}

	private static void Write(com.belrario.tank.protobuf.SSynLevleExpDataProto instance, ProtoBuf.ProtoWriter writer) {
		if (((object)instance).GetType() != typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(com.belrario.tank.protobuf.SSynLevleExpDataProto), ((object)instance).GetType());
		}
		int num = instance.level;
		// Numbering starts at field 2 here and in Read. Changing one side alone would send level
		// or nowExp into extension data on the other side.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		int num2 = instance.nowExp;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(object)instance, writer);
	}

	/// <summary>
	/// Level and experience are read from fields 2 and 3. Nothing maps to field 1, so a field 1 on
	/// the wire is kept as extension data and never reaches either property.
	/// </summary>
	private static com.belrario.tank.protobuf.SSynLevleExpDataProto Read(com.belrario.tank.protobuf.SSynLevleExpDataProto instance, ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			int num2;
			if (num != 2) {
				if (num != 3) {
					if (instance == null) {
						com.belrario.tank.protobuf.SSynLevleExpDataProto sSynLevleExpDataProto = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSynLevleExpDataProto, reader);
						instance = sSynLevleExpDataProto;
					}
					reader.AppendExtensionData((ProtoBuf.IExtensible)(object)instance);
				} else {
					if (instance == null) {
						com.belrario.tank.protobuf.SSynLevleExpDataProto sSynLevleExpDataProto2 = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
						ProtoBuf.ProtoReader.NoteObject((object)sSynLevleExpDataProto2, reader);
						instance = sSynLevleExpDataProto2;
					}
					num2 = reader.ReadInt32();
					instance.nowExp = num2;
				}
			} else {
				if (instance == null) {
					com.belrario.tank.protobuf.SSynLevleExpDataProto sSynLevleExpDataProto3 = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
					ProtoBuf.ProtoReader.NoteObject((object)sSynLevleExpDataProto3, reader);
					instance = sSynLevleExpDataProto3;
				}
				num2 = reader.ReadInt32();
				instance.level = num2;
			}
		}
		if (instance == null) {
			com.belrario.tank.protobuf.SSynLevleExpDataProto sSynLevleExpDataProto4 = new com.belrario.tank.protobuf.SSynLevleExpDataProto();
			ProtoBuf.ProtoReader.NoteObject((object)sSynLevleExpDataProto4, reader);
			instance = sSynLevleExpDataProto4;
		}
		return instance;
	}
}
