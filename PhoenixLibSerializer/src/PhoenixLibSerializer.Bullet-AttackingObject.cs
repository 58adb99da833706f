/*
 * Serializes a Phoenix.BulletData record and the LivingObjectData → ObjectShopData →
 * AttackingObjectData inheritance chain to protocol-buffer fields and back, using protobuf-net's
 * ProtoWriter and ProtoReader. Each Write overload first emits the more-derived part of the object
 * as a nested sub-item under field 1000, or 1001 for UnitData, recursing down the chain, and then
 * writes its own fields that differ from their defaults. Each Read overload loops over field
 * headers and creates its instance lazily, registering it with the reader. It hands subtype fields
 * to the next Read down the chain and returns whichever object ends up holding the data, which may
 * be more derived than the one passed in.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class PhoenixLibSerializer : TypeModel {

    #region BulletData
        /// <summary>
        /// Writes the five BulletData fields in field-number order, each only when it differs from
        /// zero, so an all-zero bullet produces no bytes and Read rebuilds it as a fresh default
        /// instance. No subtype is handled here, so any runtime type other than exactly BulletData
        /// is rejected before anything is written.
        /// </summary>
        private static void Write(global::Phoenix.BulletData obj, ProtoWriter writer) {
            if(obj.GetType() != typeof(global::Phoenix.BulletData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.BulletData), obj.GetType());
            float val0 = obj.Damage;
            // Zero is the implied default and is left off the wire. Because -0.0f == 0.0f in C#,
            // negative zero is dropped too and reads back as whatever the constructor sets, while
            // NaN compares unequal to zero and is written.
            if (val0 != default(float))
            {
                // Floats use Fixed32: always four little-endian bytes after the header. Field 1
                // with Fixed32 gives the one-byte tag (1 << 3) | 5 = 13.
                ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val0, writer);
            }
            float val1 = obj.AttackRange;
            if (val1 != default(float))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val1, writer);
            }
            int val2 = obj.DamageType;
            if (val2 != default(int))
            {
                // Ints go out as varints: a DamageType of 2 encodes as tag (3 << 3) | 0 = 24
                // followed by the single byte 2. A negative value costs ten bytes, since a
                // protobuf int32 is sign-extended to 64 bits.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val2, writer);
            }
            float val3 = obj.CriticalChance;
            if (val3 != default(float))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val3, writer);
            }
            float val4 = obj.CriticalHitValueMul;
            if (val4 != default(float))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val4, writer);
            }
        }
        /// <summary>
        /// Fills obj if the caller passes one, otherwise builds a BulletData on demand. A field
        /// missing from the stream leaves its property untouched, so the constructor's values stand
        /// in for every zero the writer skipped.
        /// </summary>
        private static global::Phoenix.BulletData Read(global::Phoenix.BulletData obj, ProtoReader reader) {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends
            // the loop. Fields may arrive in any order, and a repeated field number simply
            // overwrites the earlier value.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1: {
                            // Each case creates the instance only at first need and passes it to
                            // NoteObject so the reader's object tracking knows the object under
                            // construction. The check is repeated in every case because any field
                            // can be the first one seen.
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.Damage = val;
                            break;
                        }
                    case 2: {
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.AttackRange = val;
                            break;
                        }
                    case 3: {
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.DamageType = val;
                            break;
                        }
                    case 4: {
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.CriticalChance = val;
                            break;
                        }
                    case 5: {
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.CriticalHitValueMul = val;
                            break;
                        }
                    // Unknown field numbers are consumed and discarded, so a stream carrying extra
                    // fields still loads; the instance is still created so the result is non-null.
                    default: {
                            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            reader.SkipField();
                            break;
                        }
                }
            }
            // An empty message never enters the switch, so the instance is created here; this Read
            // therefore never returns null.
            if (obj == null) { global::Phoenix.BulletData tmp = new global::Phoenix.BulletData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
            return obj;
        }
    #endregion
    #region LivingObjectData
        /// <summary>
        /// Writes the root of the chain. If the object is an ObjectShopData or anything below it,
        /// the derived part is written first as a length-delimited sub-item under field 1000, and
        /// the LivingObjectData fields follow at the outer level. Because the subtype block comes
        /// first, Read can build the right concrete type before any base field arrives.
        /// </summary>
        private static void Write(global::Phoenix.LivingObjectData obj, ProtoWriter writer) {
            global::Phoenix.ObjectShopData subObj0 = obj as global::Phoenix.ObjectShopData;
            if(obj is global::Phoenix.ObjectShopData) {
                ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
                // Passing null to StartSubItem opens the nested block without handing the writer
                // an object to track. The header for field 1000 with WireType.String is (1000 <<
                // 3) | 2 = 8002, which encodes as the two varint bytes 0xC2 0x3E.
                ProtoBuf.SubItemToken __token__subObj0 = ProtoWriter.StartSubItem(null, writer);
                Write(subObj0, writer);
                ProtoWriter.EndSubItem(__token__subObj0, writer);
            } else {
                // Reached only for objects that are not ObjectShopData. Anything other than an
                // exact LivingObjectData is a subtype with no field number in this writer and
                // throws.
                if(obj.GetType() != typeof(global::Phoenix.LivingObjectData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.LivingObjectData), obj.GetType());
            }
            bool val0 = obj.Targetable;
            // Targetable is compared against true rather than its default, so true is omitted and
            // only false is written. On read the property is set only when field 1 appears, so an
            // omitted true comes back as whatever the LivingObjectData constructor assigns.
            if (val0 != true)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(val0, writer);
            }
            float val1 = obj.Health;
            if (val1 != default(float))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val1, writer);
            }
            float val2 = obj.Armor;
            if (val2 != default(float))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val2, writer);
            }
            int val3 = obj.ArmorType;
            if (val3 != default(int))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val3, writer);
            }
            // Archetype is 64-bit, written with WriteInt64 as a varint and read back with
            // ReadInt64 in case 5.
            long val4 = obj.Archetype;
            if (val4 != default(long))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt64(val4, writer);
            }
            float val5 = obj.EvadeChance;
            if (val5 != default(float))
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val5, writer);
            }
            float val6 = obj.EvadeDamageFactor;
            if (val6 != default(float))
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val6, writer);
            }
        }
        /// <summary>
        /// Reads the root of the chain and may return an object of a more derived type than it was
        /// given. When field 1000 appears, the returned reference is the subtype instance, so
        /// callers must use the return value rather than the argument they passed.
        /// </summary>
        private static global::Phoenix.LivingObjectData Read(global::Phoenix.LivingObjectData obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1: {
                            // Lazy creation builds a plain LivingObjectData; if a field 1000 turns
                            // up later, this instance is replaced by a subtype copy in that case
                            // below.
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            bool val = reader.ReadBoolean();
                            obj.Targetable = val;
                            break;
                        }
                    case 2: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.Health = val;
                            break;
                        }
                    case 3: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.Armor = val;
                            break;
                        }
                    case 4: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.ArmorType = val;
                            break;
                        }
                    case 5: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            long val = reader.ReadInt64();
                            obj.Archetype = val;
                            break;
                        }
                    case 6: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.EvadeChance = val;
                            break;
                        }
                    case 7: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.EvadeDamageFactor = val;
                            break;
                        }
                    // Field 1000 carries the ObjectShopData part. With the writer's order it is
                    // normally the first field: obj is still null, the cast below yields null, and
                    // the nested Read creates the ObjectShopData itself.
                    case 1000: {
                            // If base fields were already read into a plain LivingObjectData, a
                            // new ObjectShopData is created, registered, and ProtoReader.Merge
                            // copies the object read so far into it. The values seen before field
                            // 1000 are therefore kept when the instance is swapped for the
                            // subtype.
                            if(obj != null && !(obj is global::Phoenix.ObjectShopData)) { global::Phoenix.ObjectShopData sub = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(sub, reader); obj = (global::Phoenix.LivingObjectData)ProtoReader.Merge(reader, obj, sub); }
                            // At this point obj is null, an existing ObjectShopData, or the merged
                            // instance from the line above, so the cast cannot fail on that path.
                            global::Phoenix.ObjectShopData subObj0 = (global::Phoenix.ObjectShopData)obj;
                            ProtoBuf.SubItemToken __token__subObj0 = ProtoReader.StartSubItem(reader);
                            var tmp = Read(subObj0,reader);
                            ProtoReader.EndSubItem(__token__subObj0,reader);
                            // Any base fields that follow in this loop are then set on the subtype
                            // instance returned by the nested Read.
                            obj = tmp;
                            break;
                        }
                    default: {
                            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            reader.SkipField();
                            break;
                        }
                }
            }
            // Guarantees a non-null result for an empty message, as in the BulletData reader.
            if (obj == null) { global::Phoenix.LivingObjectData tmp = new global::Phoenix.LivingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
            return obj;
        }
    #endregion
    #region ObjectShopData
        /// <summary>
        /// Middle link of the chain: an AttackingObjectData part is nested under field 1000 before
        /// the six shop fields are written. Called from the LivingObjectData writer, this output
        /// sits inside that writer's field-1000 sub-item, giving one nesting level per inheritance
        /// step.
        /// </summary>
        private static void Write(global::Phoenix.ObjectShopData obj, ProtoWriter writer) {
            global::Phoenix.AttackingObjectData subObj0 = obj as global::Phoenix.AttackingObjectData;
            if(obj is global::Phoenix.AttackingObjectData) {
                ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
                ProtoBuf.SubItemToken __token__subObj0 = ProtoWriter.StartSubItem(null, writer);
                Write(subObj0, writer);
                ProtoWriter.EndSubItem(__token__subObj0, writer);
            } else {
                // Any type below ObjectShopData that is not an AttackingObjectData is rejected
                // here.
                if(obj.GetType() != typeof(global::Phoenix.ObjectShopData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.ObjectShopData), obj.GetType());
            }
            // All six shop values are int varints omitted at zero, so a time or price of 0 never
            // appears in the stream.
            int val0 = obj.BuildTime;
            if (val0 != default(int))
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val0, writer);
            }
            int val1 = obj.HardCurrencyPrice;
            if (val1 != default(int))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val1, writer);
            }
            int val2 = obj.GoldPrice;
            if (val2 != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val2, writer);
            }
            int val3 = obj.ElixirPrice;
            if (val3 != default(int))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val3, writer);
            }
            int val4 = obj.Currency2Price;
            if (val4 != default(int))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val4, writer);
            }
            int val5 = obj.Currency3Price;
            if (val5 != default(int))
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val5, writer);
            }
        }
        /// <summary>
        /// Same shape as the LivingObjectData reader, one level down. A field 1000 upgrades the
        /// instance to AttackingObjectData, and the returned object is what the outer reader
        /// stores.
        /// </summary>
        private static global::Phoenix.ObjectShopData Read(global::Phoenix.ObjectShopData obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.BuildTime = val;
                            break;
                        }
                    case 2: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.HardCurrencyPrice = val;
                            break;
                        }
                    case 3: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.GoldPrice = val;
                            break;
                        }
                    case 4: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.ElixirPrice = val;
                            break;
                        }
                    case 5: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.Currency2Price = val;
                            break;
                        }
                    case 6: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.Currency3Price = val;
                            break;
                        }
                    case 1000: {
                            // A shop instance already filled from earlier fields is copied into a
                            // new AttackingObjectData through Merge before the nested read, so
                            // those values survive the swap.
                            if(obj != null && !(obj is global::Phoenix.AttackingObjectData)) { global::Phoenix.AttackingObjectData sub = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(sub, reader); obj = (global::Phoenix.ObjectShopData)ProtoReader.Merge(reader, obj, sub); }
                            global::Phoenix.AttackingObjectData subObj0 = (global::Phoenix.AttackingObjectData)obj;
                            ProtoBuf.SubItemToken __token__subObj0 = ProtoReader.StartSubItem(reader);
                            var tmp = Read(subObj0,reader);
                            ProtoReader.EndSubItem(__token__subObj0,reader);
                            obj = tmp;
                            break;
                        }
                    default: {
                            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            reader.SkipField();
                            break;
                        }
                }
            }
            // Ensures an empty shop sub-item still yields an ObjectShopData instance.
            if (obj == null) { global::Phoenix.ObjectShopData tmp = new global::Phoenix.ObjectShopData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
            return obj;
        }
    #endregion
    #region AttackingObjectData
        /// <summary>
        /// Writes the branching link of the chain, where BuildingData goes under field 1000 and
        /// UnitData under 1001. The BuildingData test comes first, so any object that is a
        /// BuildingData is written under 1000 even if it would also match the UnitData test.
        /// </summary>
        private static void Write(global::Phoenix.AttackingObjectData obj, ProtoWriter writer) {
            // Both casts are taken up front. Each is null unless obj is of that type, and only the
            // one matching the branch taken below is used.
            global::Phoenix.BuildingData subObj0 = obj as global::Phoenix.BuildingData; global::Phoenix.UnitData subObj1 = obj as global::Phoenix.UnitData;
            if(obj is global::Phoenix.BuildingData) {
                ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
                ProtoBuf.SubItemToken __token__subObj0 = ProtoWriter.StartSubItem(null, writer);
                Write(subObj0, writer);
                ProtoWriter.EndSubItem(__token__subObj0, writer);
            } else if (obj is global::Phoenix.UnitData) {
                ProtoWriter.WriteFieldHeader(1001, WireType.String, writer);
                ProtoBuf.SubItemToken __token__subObj1 = ProtoWriter.StartSubItem(null, writer);
                Write(subObj1, writer);
                ProtoWriter.EndSubItem(__token__subObj1, writer);
            } else {
                // Only an exact AttackingObjectData passes; other subtypes without a field number
                // here throw.
                if(obj.GetType() != typeof(global::Phoenix.AttackingObjectData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.AttackingObjectData), obj.GetType());
            }
            // The two AssetPath fields are nested messages, written as length-delimited sub-items
            // and skipped entirely when null.
            DalviVan.AssetPath<UnityEngine.GameObject> val0 = obj.PrefabForEnemyPath;
            if (val0 != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // Unlike the subtype blocks, which pass null, StartSubItem here receives the
                // AssetPath instance itself.
                ProtoBuf.SubItemToken __token__val0 = ProtoWriter.StartSubItem(val0, writer);
                Write(val0, writer);
                ProtoWriter.EndSubItem(__token__val0, writer);
            }
            float val1 = obj.ReloadTime;
            if (val1 != default(float))
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val1, writer);
            }
            DalviVan.AssetPath<UnityEngine.GameObject> val2 = obj.ShotEffect;
            if (val2 != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.SubItemToken __token__val2 = ProtoWriter.StartSubItem(val2, writer);
                Write(val2, writer);
                ProtoWriter.EndSubItem(__token__val2, writer);
            }
            float val3 = obj.AttacksPerSecond;
            if (val3 != default(float))
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val3, writer);
            }
            float val4 = obj.SightRange;
            if (val4 != default(float))
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val4, writer);
            }
            float val5 = obj.BuildingSightRange;
            if (val5 != default(float))
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val5, writer);
            }
            float val6 = obj.MinAttackRange;
            if (val6 != default(float))
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val6, writer);
            }
            float val7 = obj.AttackRange;
            if (val7 != default(float))
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(val7, writer);
            }
            // Bullet and SecondBullet are plain ints in this writer; nothing here connects them to
            // the BulletData serializer above.
            int val8 = obj.Bullet;
            if (val8 != default(int))
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val8, writer);
            }
            int val9 = obj.SecondBullet;
            if (val9 != default(int))
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val9, writer);
            }
            int val10 = obj.Power;
            if (val10 != default(int))
            {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val10, writer);
            }
            int val11 = obj.ScorePoints;
            if (val11 != default(int))
            {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val11, writer);
            }
            int val12 = obj.ScoreMultiplier;
            if (val12 != default(int))
            {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val12, writer);
            }
            int val13 = obj.ResupplyMana;
            if (val13 != default(int))
            {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val13, writer);
            }
            // As with Targetable, only false is stored for ResupplyEnemy; true is the value left
            // off the wire.
            bool val14 = obj.ResupplyEnemy;
            if (val14 != true)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(val14, writer);
            }
        }
        /// <summary>
        /// Reads AttackingObjectData and may return a BuildingData or UnitData instead, depending
        /// on whether field 1000 or 1001 appears.
        /// </summary>
        private static global::Phoenix.AttackingObjectData Read(global::Phoenix.AttackingObjectData obj, ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            // The current PrefabForEnemyPath is handed to the AssetPath reader so
                            // it can fill an existing instance.
                            DalviVan.AssetPath<UnityEngine.GameObject> val0 = obj.PrefabForEnemyPath;
                            ProtoBuf.SubItemToken __token__val0 = ProtoReader.StartSubItem(reader);
                            var readVal0 = Read(val0,reader);
                            ProtoReader.EndSubItem(__token__val0,reader);
                            val0 = readVal0;
                            // The property is replaced only when the AssetPath reader returns
                            // non-null, so this field never clears an existing path.
                            if(val0 != null) obj.PrefabForEnemyPath = val0;
                            break;
                        }
                    case 2: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.ReloadTime = val;
                            break;
                        }
                    case 3: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            // ShotEffect follows the same fill-then-assign pattern as
                            // PrefabForEnemyPath, with the instance created first.
                            DalviVan.AssetPath<UnityEngine.GameObject> val2 = obj.ShotEffect;
                            ProtoBuf.SubItemToken __token__val2 = ProtoReader.StartSubItem(reader);
                            var readVal2 = Read(val2,reader);
                            ProtoReader.EndSubItem(__token__val2,reader);
                            val2 = readVal2;
                            if(val2 != null) obj.ShotEffect = val2;
                            break;
                        }
                    case 4: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.AttacksPerSecond = val;
                            break;
                        }
                    case 5: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.SightRange = val;
                            break;
                        }
                    case 6: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.BuildingSightRange = val;
                            break;
                        }
                    case 7: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.MinAttackRange = val;
                            break;
                        }
                    case 8: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            float val = reader.ReadSingle();
                            obj.AttackRange = val;
                            break;
                        }
                    case 9: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.Bullet = val;
                            break;
                        }
                    case 10: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.SecondBullet = val;
                            break;
                        }
                    case 11: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.Power = val;
                            break;
                        }
                    case 12: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.ScorePoints = val;
                            break;
                        }
                    case 13: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.ScoreMultiplier = val;
                            break;
                        }
                    case 14: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            int val = reader.ReadInt32();
                            obj.ResupplyMana = val;
                            break;
                        }
                    case 15: {
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            bool val = reader.ReadBoolean();
                            obj.ResupplyEnemy = val;
                            break;
                        }
                    case 1000: {
                            // Field 1000 selects BuildingData. An object already read as a plain
                            // AttackingObjectData is merged into a new BuildingData before the
                            // nested Read, keeping the earlier values.
                            if(obj != null && !(obj is global::Phoenix.BuildingData)) { global::Phoenix.BuildingData sub = new global::Phoenix.BuildingData(); ProtoReader.NoteObject(sub, reader); obj = (global::Phoenix.AttackingObjectData)ProtoReader.Merge(reader, obj, sub); }
                            global::Phoenix.BuildingData subObj0 = (global::Phoenix.BuildingData)obj;
                            ProtoBuf.SubItemToken __token__subObj0 = ProtoReader.StartSubItem(reader);
                            var tmp = Read(subObj0,reader);
                            ProtoReader.EndSubItem(__token__subObj0,reader);
                            obj = tmp;
                            break;
                        }
                    case 1001: {
                            // Field 1001 does the same for UnitData. If field 1000 already
                            // produced a BuildingData, the test here is true, so that object is
                            // merged into a fresh UnitData and the later subtype field decides the
                            // final type.
                            if(obj != null && !(obj is global::Phoenix.UnitData)) { global::Phoenix.UnitData sub = new global::Phoenix.UnitData(); ProtoReader.NoteObject(sub, reader); obj = (global::Phoenix.AttackingObjectData)ProtoReader.Merge(reader, obj, sub); }
                            global::Phoenix.UnitData subObj1 = (global::Phoenix.UnitData)obj;
                            ProtoBuf.SubItemToken __token__subObj1 = ProtoReader.StartSubItem(reader);
                            var tmp = Read(subObj1,reader);
                            ProtoReader.EndSubItem(__token__subObj1,reader);
                            // The UnitData reader's result becomes the working object, so later
                            // AttackingObjectData fields land on it.
                            obj = tmp;
                            break;
                        }
                    default: {
                            // Unknown fields are skipped after ensuring an instance exists, as in
                            // the other readers.
                            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
                            reader.SkipField();
                            break;
                        }
                }
            }
            // An empty sub-item still returns a fresh AttackingObjectData rather than null.
            if (obj == null) { global::Phoenix.AttackingObjectData tmp = new global::Phoenix.AttackingObjectData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; }
            return obj;
        }
    #endregion
}
