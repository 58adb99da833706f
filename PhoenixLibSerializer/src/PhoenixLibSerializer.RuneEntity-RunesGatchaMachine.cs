public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
	#region Read/Write Methods
	/// <summary>
	/// Serializes a RuneEntityData as protobuf fields 1 to 22 in ascending order. Each scalar,
	/// string or nested value is written only when it differs from its default (zero, false, null,
	/// or the enum's zero value), so a reader sees an absent field and keeps whatever the freshly
	/// built object already holds for it.
	/// </summary>
	private static void Write(global::Phoenix.RuneEntityData a, global::ProtoBuf.ProtoWriter b) {
		// Only the exact type is accepted. A derived instance would have its extra members
		// silently dropped, so it is rejected through ThrowUnexpectedSubtype before any bytes are
		// written.
		if(a.GetType() != typeof(global::Phoenix.RuneEntityData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.RuneEntityData), a.GetType());
		}
		// Zero is never written, so a value of 0 costs no bytes. On reading, the property keeps
		// the value the constructor gave it, not an explicit 0.
		int c = (int)(a.UnitEntity);
		if(c != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)c, b);
		}

		int d = (int)(a.UnitLevel);
		if(d != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)d, b);
		}

		// Tiers goes out as one packed field. A null list writes nothing, but an empty list still
		// writes the header and a zero length, so it reads back as an empty list rather than the
		// constructor's value.
		global::System.Collections.Generic.List<int> e = (global::System.Collections.Generic.List<int>)(a.Tiers);
		if(e != null) {
			global::System.Collections.Generic.List<int> f = e;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, global::ProtoBuf.WireType.String, b);
			// StartSubItem reserves the length prefix that EndSubItem fills in once all elements
			// are written. SetPackedField then tells the writer that headers for field 3 inside
			// this block are suppressed.
			global::ProtoBuf.SubItemToken g = global::ProtoBuf.ProtoWriter.StartSubItem(f, b);
			global::ProtoBuf.ProtoWriter.SetPackedField((int)3, b);
			global::System.Collections.Generic.IEnumerator<int> h = f.GetEnumerator();
			try {
				while(h.MoveNext()) {
					int i = (int)h.Current;
					// Because of SetPackedField, this header emits no bytes and only the varint
					// follows. For example, Tiers [1, 300] becomes tag 0x1A, length 3, then 01 and
					// AC 02.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, global::ProtoBuf.WireType.Variant, b);
					global::ProtoBuf.ProtoWriter.WriteInt32((int)i, b);
				}
			} finally {
				if(default(global::System.IDisposable) != h) {
					h.Dispose();
				}
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(g, b);
		}

		// The rarity is mapped member by member to fixed wire numbers 0 to 3, so the stored
		// numbers do not depend on the C# enum's own numeric values. A value that is none of the
		// listed members reaches ThrowEnumException. The enum's zero value is skipped by the check
		// above and never reaches the switch.
		global::Phoenix.RuneRarity j = (global::Phoenix.RuneRarity)(a.Rarity);
		if(j != default(global::Phoenix.RuneRarity)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, global::ProtoBuf.WireType.Variant, b);
			switch(j) {
				case global::Phoenix.RuneRarity.Common: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, b);
				} break;
				case global::Phoenix.RuneRarity.Rare: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
				} break;
				case global::Phoenix.RuneRarity.Legendary: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
				} break;
				case global::Phoenix.RuneRarity.Count: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)3, b);
				} break;
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(b, j);
				} break;
			}
		}

		// Written as a 64-bit varint. A negative value sign-extends and takes ten bytes on the
		// wire.
		long k = (long)(a.ApplyableToArchetype);
		if(k != default(long)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt64((long)k, b);
		}

		// Strings are skipped only when null. Any non-null string, including an empty one, gets a
		// header and a length prefix.
		string l = (string)(a.DisplayNameID);
		if(l != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)l, b);
		}

		int m = (int)(a.Power);
		if(m != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)m, b);
		}

		// Booleans are written only when true, because false is the default that an absent field
		// implies.
		bool n = (bool)(a.ApplyToBullets);
		if(n) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)8, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean((bool)n, b);
		}

		bool o = (bool)(a.SpecialBehaviour);
		if(o) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)9, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteBoolean((bool)o, b);
		}

		string p = (string)(a.BehaviorParamName);
		if(p != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)10, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)p, b);
		}

		string q = (string)(a.EffectDescriptionId);
		if(q != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)11, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)q, b);
		}

		string r = (string)(a.EffectShortDescriptionId);
		if(r != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)12, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)r, b);
		}

		string s = (string)(a.EffectNameId);
		if(s != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)13, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)s, b);
		}

		int t = (int)(a.EffectTier);
		if(t != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)14, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)t, b);
		}

		// Nested messages share one pattern. A header with wire type String is followed by a
		// length-prefixed sub-item whose body the matching Write overload produces, and EndSubItem
		// closes the block with the final length.
		global::DalviVan.AssetPath<global::UnityEngine.GameObject> u = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)(a.EffectIconPath);
		if(u != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)15, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken v = global::ProtoBuf.ProtoWriter.StartSubItem((object)u, b);
			global::PhoenixLibSerializer.Write(u, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(v, b);
		}

		int w = (int)(a.FrameID);
		if(w != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)16, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)w, b);
		}

		int x = (int)(a.IconID);
		if(x != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)17, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)x, b);
		}

		int y = (int)(a.CenterID);
		if(y != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)18, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)y, b);
		}

		int z = (int)(a.GlowID);
		if(z != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)19, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)z, b);
		}

		// Both color wrappers use the same nested pattern as the asset path. Each is omitted
		// entirely when null.
		global::DalviVan.Proto.ColorWrapper aa = (global::DalviVan.Proto.ColorWrapper)(a.___CenterColorProtoWrapper);
		if(aa != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)20, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken ab = global::ProtoBuf.ProtoWriter.StartSubItem((object)aa, b);
			global::PhoenixLibSerializer.Write(aa, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(ab, b);
		}

		global::DalviVan.Proto.ColorWrapper ac = (global::DalviVan.Proto.ColorWrapper)(a.___IconColorProtoWrapper);
		if(ac != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)21, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken ad = global::ProtoBuf.ProtoWriter.StartSubItem((object)ac, b);
			global::PhoenixLibSerializer.Write(ac, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(ad, b);
		}

		// Same explicit enum mapping as rarity, with three members mapped to 0, 1 and 2. Any other
		// value throws, and the zero value is never written.
		global::Phoenix.RuneEntityData.Applyability ae = (global::Phoenix.RuneEntityData.Applyability)(a.ApplyableTo);
		if(ae != default(global::Phoenix.RuneEntityData.Applyability)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)22, global::ProtoBuf.WireType.Variant, b);
			switch(ae) {
				case global::Phoenix.RuneEntityData.Applyability.Both: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, b);
				} break;
				case global::Phoenix.RuneEntityData.Applyability.Units: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
				} break;
				case global::Phoenix.RuneEntityData.Applyability.Spells: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
				} break;
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(b, ae);
				} break;
			}
		}
	}
	
	/// <summary>
	/// Reads fields until the end of the current message and merges them into a, which may be an
	/// existing instance or null. An instance is created lazily on the first field of any kind.
	/// Unknown field numbers are skipped. A message with no fields still yields a new object, so
	/// the result is never null.
	/// </summary>
	private static global::Phoenix.RuneEntityData Read(global::Phoenix.RuneEntityData a, global::ProtoBuf.ProtoReader b) {
		int c;
		// ReadFieldHeader returns 0 when the stream or the enclosing sub-item is exhausted, which
		// ends the loop. Fields may arrive in any order, and a repeated scalar field overwrites
		// the earlier value.
		while((c = b.ReadFieldHeader()) > default(int)) {
			switch(c) {
				case 1: {
					// Every case repeats this creation so the object exists before its first
					// property is set. NoteObject registers the new instance with the reader for
					// reference tracking, and it must run before any nested reads.
					if(a == null) {
						global::Phoenix.RuneEntityData d = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)d, b);
						a = d;
					}
					int e = (int)b.ReadInt32();
					a.UnitEntity = e;
				} break;
				case 2: {
					if(a == null) {
						global::Phoenix.RuneEntityData f = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)f, b);
						a = f;
					}
					int g = (int)b.ReadInt32();
					a.UnitLevel = g;
				} break;
				case 3: {
					if(a == null) {
						global::Phoenix.RuneEntityData h = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)h, b);
						a = h;
					}
					// A new list is built on every occurrence of field 3. Tiers is therefore
					// replaced, not appended to: an existing instance's list is discarded, and a
					// second, non-adjacent run of field 3 overwrites the first.
					global::System.Collections.Generic.List<int> i = (global::System.Collections.Generic.List<int>)null;
					if(i == null) {
						i = new global::System.Collections.Generic.List<int>();
					}
					// Both encodings are accepted. In unpacked form, each element carries its own
					// header, and TryReadFieldHeader consumes the next header only if it is also
					// field 3, so consecutive elements collect into one list.
					if(b.WireType != global::ProtoBuf.WireType.String) {
						int j = (int)b.FieldNumber;
						do {
							int k = (int)b.ReadInt32();
							i.Add(k);
						} while(b.TryReadFieldHeader(j));
					} else {
						// In packed form, StartSubItem reads the length prefix and HasSubValue
						// keeps returning true until those bytes are used up. With the bytes 03 01
						// AC 02 this yields [1, 300].
						global::ProtoBuf.SubItemToken l = global::ProtoBuf.ProtoReader.StartSubItem(b);
						while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, b)) {
							int m = (int)b.ReadInt32();
							i.Add(m);
						}
						global::ProtoBuf.ProtoReader.EndSubItem(l, b);
					}
					global::System.Collections.Generic.List<int> n = (global::System.Collections.Generic.List<int>)i;
					if(n != null) {
						a.Tiers = n;
					}
				} break;
				case 4: {
					if(a == null) {
						global::Phoenix.RuneEntityData o = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)o, b);
						a = o;
					}
					// Wire numbers are translated back through an explicit switch. For example, 3
					// becomes Count, and any number outside 0 to 3 throws instead of producing an
					// undefined enum value.
					global::Phoenix.RuneRarity p = default(global::Phoenix.RuneRarity);
					int q = (int)b.ReadInt32();
					switch(q) {
						case 0: {
							p = global::Phoenix.RuneRarity.Common;
						} break;
						case 1: {
							p = global::Phoenix.RuneRarity.Rare;
						} break;
						case 2: {
							p = global::Phoenix.RuneRarity.Legendary;
						} break;
						case 3: {
							p = global::Phoenix.RuneRarity.Count;
						} break;
						default: {
							b.ThrowEnumException(typeof(global::Phoenix.RuneRarity), q);
						} break;
					}
					global::Phoenix.RuneRarity r = (global::Phoenix.RuneRarity)p;
					a.Rarity = r;
				} break;
				case 5: {
					if(a == null) {
						global::Phoenix.RuneEntityData s = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)s, b);
						a = s;
					}
					// Read as a 64-bit varint, matching how the writer emits field 5.
					long t = (long)b.ReadInt64();
					a.ApplyableToArchetype = t;
				} break;
				case 6: {
					if(a == null) {
						global::Phoenix.RuneEntityData u = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)u, b);
						a = u;
					}
					// Only a non-null result replaces the current property value.
					string v = (string)b.ReadString();
					if(v != null) {
						a.DisplayNameID = v;
					}
				} break;
				case 7: {
					if(a == null) {
						global::Phoenix.RuneEntityData w = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)w, b);
						a = w;
					}
					int x = (int)b.ReadInt32();
					a.Power = x;
				} break;
				case 8: {
					if(a == null) {
						global::Phoenix.RuneEntityData y = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)y, b);
						a = y;
					}
					bool z = (bool)b.ReadBoolean();
					a.ApplyToBullets = z;
				} break;
				case 9: {
					if(a == null) {
						global::Phoenix.RuneEntityData aa = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)aa, b);
						a = aa;
					}
					bool ab = (bool)b.ReadBoolean();
					a.SpecialBehaviour = ab;
				} break;
				case 10: {
					if(a == null) {
						global::Phoenix.RuneEntityData ac = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ac, b);
						a = ac;
					}
					string ad = (string)b.ReadString();
					if(ad != null) {
						a.BehaviorParamName = ad;
					}
				} break;
				case 11: {
					if(a == null) {
						global::Phoenix.RuneEntityData ae = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ae, b);
						a = ae;
					}
					string af = (string)b.ReadString();
					if(af != null) {
						a.EffectDescriptionId = af;
					}
				} break;
				case 12: {
					if(a == null) {
						global::Phoenix.RuneEntityData ag = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ag, b);
						a = ag;
					}
					string ah = (string)b.ReadString();
					if(ah != null) {
						a.EffectShortDescriptionId = ah;
					}
				} break;
				case 13: {
					if(a == null) {
						global::Phoenix.RuneEntityData ai = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ai, b);
						a = ai;
					}
					string aj = (string)b.ReadString();
					if(aj != null) {
						a.EffectNameId = aj;
					}
				} break;
				case 14: {
					if(a == null) {
						global::Phoenix.RuneEntityData ak = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ak, b);
						a = ak;
					}
					int al = (int)b.ReadInt32();
					a.EffectTier = al;
				} break;
				case 15: {
					if(a == null) {
						global::Phoenix.RuneEntityData am = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)am, b);
						a = am;
					}
					// The current EffectIconPath is handed to the nested Read, so an existing
					// object is filled in rather than replaced. StartSubItem limits reading to the
					// field's length prefix, and EndSubItem checks that the nested reader stopped
					// at exactly that boundary.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> an = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)a.EffectIconPath;
					global::ProtoBuf.SubItemToken ao = global::ProtoBuf.ProtoReader.StartSubItem(b);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> ap = global::PhoenixLibSerializer.Read(an, b);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> aq = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)ap;
					global::ProtoBuf.ProtoReader.EndSubItem(ao, b);
					// The nested Read creates an object even for an empty sub-item, so this
					// assignment happens whenever field 15 is present.
					if(aq != null) {
						a.EffectIconPath = aq;
					}
				} break;
				case 16: {
					if(a == null) {
						global::Phoenix.RuneEntityData ar = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ar, b);
						a = ar;
					}
					int @as = (int)b.ReadInt32();
					a.FrameID = @as;
				} break;
				case 17: {
					if(a == null) {
						global::Phoenix.RuneEntityData at = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)at, b);
						a = at;
					}
					int au = (int)b.ReadInt32();
					a.IconID = au;
				} break;
				case 18: {
					if(a == null) {
						global::Phoenix.RuneEntityData av = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)av, b);
						a = av;
					}
					int aw = (int)b.ReadInt32();
					a.CenterID = aw;
				} break;
				case 19: {
					if(a == null) {
						global::Phoenix.RuneEntityData ax = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)ax, b);
						a = ax;
					}
					int ay = (int)b.ReadInt32();
					a.GlowID = ay;
				} break;
				case 20: {
					if(a == null) {
						global::Phoenix.RuneEntityData az = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)az, b);
						a = az;
					}
					// Both color wrappers are read the same way. The existing wrapper is passed in
					// for merging, and the result is stored back only when non-null.
					global::DalviVan.Proto.ColorWrapper ba = (global::DalviVan.Proto.ColorWrapper)a.___CenterColorProtoWrapper;
					global::ProtoBuf.SubItemToken bb = global::ProtoBuf.ProtoReader.StartSubItem(b);
					global::DalviVan.Proto.ColorWrapper bc = global::PhoenixLibSerializer.Read(ba, b);
					global::DalviVan.Proto.ColorWrapper bd = (global::DalviVan.Proto.ColorWrapper)bc;
					global::ProtoBuf.ProtoReader.EndSubItem(bb, b);
					if(bd != null) {
						a.___CenterColorProtoWrapper = bd;
					}
				} break;
				case 21: {
					if(a == null) {
						global::Phoenix.RuneEntityData be = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)be, b);
						a = be;
					}
					global::DalviVan.Proto.ColorWrapper bf = (global::DalviVan.Proto.ColorWrapper)a.___IconColorProtoWrapper;
					global::ProtoBuf.SubItemToken bg = global::ProtoBuf.ProtoReader.StartSubItem(b);
					global::DalviVan.Proto.ColorWrapper bh = global::PhoenixLibSerializer.Read(bf, b);
					global::DalviVan.Proto.ColorWrapper bi = (global::DalviVan.Proto.ColorWrapper)bh;
					global::ProtoBuf.ProtoReader.EndSubItem(bg, b);
					if(bi != null) {
						a.___IconColorProtoWrapper = bi;
					}
				} break;
				case 22: {
					if(a == null) {
						global::Phoenix.RuneEntityData bj = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)bj, b);
						a = bj;
					}
					// Applyability is decoded through fixed wire numbers. For example, 1 becomes
					// Units, and numbers other than 0, 1 or 2 throw.
					global::Phoenix.RuneEntityData.Applyability bk = default(global::Phoenix.RuneEntityData.Applyability);
					int bl = (int)b.ReadInt32();
					switch(bl) {
						case 0: {
							bk = global::Phoenix.RuneEntityData.Applyability.Both;
						} break;
						case 1: {
							bk = global::Phoenix.RuneEntityData.Applyability.Units;
						} break;
						case 2: {
							bk = global::Phoenix.RuneEntityData.Applyability.Spells;
						} break;
						default: {
							b.ThrowEnumException(typeof(global::Phoenix.RuneEntityData.Applyability), bl);
						} break;
					}
					global::Phoenix.RuneEntityData.Applyability bm = (global::Phoenix.RuneEntityData.Applyability)bk;
					a.ApplyableTo = bm;
				} break;
				// Unknown field numbers are still consumed by SkipField, which keeps the stream
				// aligned on the next header. Even a message made only of unknown fields produces
				// an instance.
				default: {
					if(a == null) {
						global::Phoenix.RuneEntityData bn = new global::Phoenix.RuneEntityData();
						global::ProtoBuf.ProtoReader.NoteObject((object)bn, b);
						a = bn;
					}
					b.SkipField();
				} break;
			}
		}
		// Reached when the message held no fields at all, such as a zero-length sub-item. This
		// guarantees a non-null return.
		if(a == null) {
			global::Phoenix.RuneEntityData bo = new global::Phoenix.RuneEntityData();
			global::ProtoBuf.ProtoReader.NoteObject((object)bo, b);
			a = bo;
		}
		return (global::Phoenix.RuneEntityData)a;
	}


	/// <summary>
	/// Writes the atlas grid size as fields 1 and 2, each omitted when zero, and the texture path
	/// as nested field 3, omitted when null. Any subtype is rejected before writing.
	/// </summary>
	private static void Write(global::Phoenix.RuneIconAtlasData a, global::ProtoBuf.ProtoWriter b) {
		if(a.GetType() != typeof(global::Phoenix.RuneIconAtlasData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.RuneIconAtlasData), a.GetType());
		}
		int c = (int)(a.ImagesHorizontal);
		if(c != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)c, b);
		}

		int d = (int)(a.ImagesVertical);
		if(d != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)d, b);
		}

		// The texture path is a length-prefixed sub-item whose body comes from the AssetPath
		// overload of Write.
		global::DalviVan.AssetPath<global::UnityEngine.Texture2D> e = (global::DalviVan.AssetPath<global::UnityEngine.Texture2D>)(a.AtlasTexturePath);
		if(e != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken f = global::ProtoBuf.ProtoWriter.StartSubItem((object)e, b);
			global::PhoenixLibSerializer.Write(e, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(f, b);
		}
	}
	
	/// <summary>
	/// Reads an atlas into a, creating and registering an instance on the first field. Fields 1 and
	/// 2 overwrite the grid counts, field 3 merges into the existing texture path, and anything
	/// else is skipped. An empty message still returns a new instance.
	/// </summary>
	private static global::Phoenix.RuneIconAtlasData Read(global::Phoenix.RuneIconAtlasData a, global::ProtoBuf.ProtoReader b) {
		int c;
		while((c = b.ReadFieldHeader()) > default(int)) {
			switch(c) {
				case 1: {
					if(a == null) {
						global::Phoenix.RuneIconAtlasData d = new global::Phoenix.RuneIconAtlasData();
						global::ProtoBuf.ProtoReader.NoteObject((object)d, b);
						a = d;
					}
					int e = (int)b.ReadInt32();
					a.ImagesHorizontal = e;
				} break;
				case 2: {
					if(a == null) {
						global::Phoenix.RuneIconAtlasData f = new global::Phoenix.RuneIconAtlasData();
						global::ProtoBuf.ProtoReader.NoteObject((object)f, b);
						a = f;
					}
					int g = (int)b.ReadInt32();
					a.ImagesVertical = g;
				} break;
				case 3: {
					if(a == null) {
						global::Phoenix.RuneIconAtlasData h = new global::Phoenix.RuneIconAtlasData();
						global::ProtoBuf.ProtoReader.NoteObject((object)h, b);
						a = h;
					}
					// The existing path object is passed to the nested reader, so its contents are
					// merged rather than replaced by a fresh object.
					global::DalviVan.AssetPath<global::UnityEngine.Texture2D> i = (global::DalviVan.AssetPath<global::UnityEngine.Texture2D>)a.AtlasTexturePath;
					global::ProtoBuf.SubItemToken j = global::ProtoBuf.ProtoReader.StartSubItem(b);
					global::DalviVan.AssetPath<global::UnityEngine.Texture2D> k = global::PhoenixLibSerializer.Read(i, b);
					global::DalviVan.AssetPath<global::UnityEngine.Texture2D> l = (global::DalviVan.AssetPath<global::UnityEngine.Texture2D>)k;
					global::ProtoBuf.ProtoReader.EndSubItem(j, b);
					if(l != null) {
						a.AtlasTexturePath = l;
					}
				} break;
				default: {
					if(a == null) {
						global::Phoenix.RuneIconAtlasData m = new global::Phoenix.RuneIconAtlasData();
						global::ProtoBuf.ProtoReader.NoteObject((object)m, b);
						a = m;
					}
					b.SkipField();
				} break;
			}
		}
		if(a == null) {
			global::Phoenix.RuneIconAtlasData n = new global::Phoenix.RuneIconAtlasData();
			global::ProtoBuf.ProtoReader.NoteObject((object)n, b);
			a = n;
		}
		return (global::Phoenix.RuneIconAtlasData)a;
	}


	/// <summary>
	/// Writes Index and Atlas as varint fields 1 and 2, skipping zeros, and the effect prefab path
	/// as nested field 3 when non-null. The exact-type check rejects subclasses.
	/// </summary>
	private static void Write(global::Phoenix.RuneIconData a, global::ProtoBuf.ProtoWriter b) {
		if(a.GetType() != typeof(global::Phoenix.RuneIconData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.RuneIconData), a.GetType());
		}
		int c = (int)(a.Index);
		if(c != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)c, b);
		}

		int d = (int)(a.Atlas);
		if(d != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)d, b);
		}

		global::DalviVan.AssetPath<global::UnityEngine.GameObject> e = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)(a.EffectPrefabPath);
		if(e != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken f = global::ProtoBuf.ProtoWriter.StartSubItem((object)e, b);
			global::PhoenixLibSerializer.Write(e, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(f, b);
		}
	}
	
	/// <summary>
	/// Mirrors the RuneIconData writer. Index and Atlas are overwritten whenever their fields
	/// appear, the prefab path is merged through the nested reader, and unknown fields are skipped.
	/// An instance is created on the first field or at the end if none came.
	/// </summary>
	private static global::Phoenix.RuneIconData Read(global::Phoenix.RuneIconData a, global::ProtoBuf.ProtoReader b) {
		int c;
		while((c = b.ReadFieldHeader()) > default(int)) {
			switch(c) {
				case 1: {
					if(a == null) {
						global::Phoenix.RuneIconData d = new global::Phoenix.RuneIconData();
						global::ProtoBuf.ProtoReader.NoteObject((object)d, b);
						a = d;
					}
					int e = (int)b.ReadInt32();
					a.Index = e;
				} break;
				case 2: {
					if(a == null) {
						global::Phoenix.RuneIconData f = new global::Phoenix.RuneIconData();
						global::ProtoBuf.ProtoReader.NoteObject((object)f, b);
						a = f;
					}
					int g = (int)b.ReadInt32();
					a.Atlas = g;
				} break;
				case 3: {
					if(a == null) {
						global::Phoenix.RuneIconData h = new global::Phoenix.RuneIconData();
						global::ProtoBuf.ProtoReader.NoteObject((object)h, b);
						a = h;
					}
					// The nested read receives the current EffectPrefabPath and runs inside the
					// length bounds set by StartSubItem, which EndSubItem checks afterwards.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> i = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)a.EffectPrefabPath;
					global::ProtoBuf.SubItemToken j = global::ProtoBuf.ProtoReader.StartSubItem(b);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> k = global::PhoenixLibSerializer.Read(i, b);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> l = (global::DalviVan.AssetPath<global::UnityEngine.GameObject>)k;
					global::ProtoBuf.ProtoReader.EndSubItem(j, b);
					if(l != null) {
						a.EffectPrefabPath = l;
					}
				} break;
				default: {
					if(a == null) {
						global::Phoenix.RuneIconData m = new global::Phoenix.RuneIconData();
						global::ProtoBuf.ProtoReader.NoteObject((object)m, b);
						a = m;
					}
					b.SkipField();
				} break;
			}
		}
		if(a == null) {
			global::Phoenix.RuneIconData n = new global::Phoenix.RuneIconData();
			global::ProtoBuf.ProtoReader.NoteObject((object)n, b);
			a = n;
		}
		return (global::Phoenix.RuneIconData)a;
	}


	/// <summary>
	/// Serializes a RunesGatchaMachineData as fields 1 to 8. These are a chest-type enum, six
	/// integer values, and a nested behavior-tree asset path, each written only when it differs
	/// from its default.
	/// </summary>
	private static void Write(global::Phoenix.RunesGatchaMachineData a, global::ProtoBuf.ProtoWriter b) {
		if(a.GetType() != typeof(global::Phoenix.RunesGatchaMachineData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.RunesGatchaMachineData), a.GetType());
		}
		// The chest type uses fixed wire numbers 0 to 2 for its three listed members. A value
		// outside them throws, and the enum's zero value is omitted by the check.
		global::Phoenix.RunesGatchaMachineData.RewardChestType c = (global::Phoenix.RunesGatchaMachineData.RewardChestType)(a.ChestType);
		if(c != default(global::Phoenix.RunesGatchaMachineData.RewardChestType)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, global::ProtoBuf.WireType.Variant, b);
			switch(c) {
				case global::Phoenix.RunesGatchaMachineData.RewardChestType.Common: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)0, b);
				} break;
				case global::Phoenix.RunesGatchaMachineData.RewardChestType.Unique: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
				} break;
				case global::Phoenix.RunesGatchaMachineData.RewardChestType.Rare: {
					global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
				} break;
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(b, c);
				} break;
			}
		}

		// All six integer values share one rule: zero is omitted. A reader therefore cannot tell
		// an explicit zero price or cooldown from an absent one, and it keeps the constructed
		// value in both cases.
		int d = (int)(a.HardCurrencyPrice);
		if(d != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)d, b);
		}

		int e = (int)(a.GoldPrice);
		if(e != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)e, b);
		}

		int f = (int)(a.ElixirPrice);
		if(f != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)f, b);
		}

		int g = (int)(a.Currency2Price);
		if(g != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)g, b);
		}

		int h = (int)(a.Currency3Price);
		if(h != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)h, b);
		}

		int i = (int)(a.Cooldown);
		if(i != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)i, b);
		}

		// The behavior tree path follows the nested-message pattern: a String-typed header, a
		// length-prefixed body written by the AssetPath overload, and nothing at all when the path
		// is null.
		global::DalviVan.AssetPath<global::UnityEngine.TextAsset> j = (global::DalviVan.AssetPath<global::UnityEngine.TextAsset>)(a.BehaviorTreePath);
		if(j != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader((int)8, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.SubItemToken k = global::ProtoBuf.ProtoWriter.StartSubItem((object)j, b);
			global::PhoenixLibSerializer.Write(j, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(k, b);
		}
	}
	#endregion
}
