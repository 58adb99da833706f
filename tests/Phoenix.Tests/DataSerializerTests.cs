/*
 * Checks that PhoenixLibSerializer reads back every data table type without losing a value.
 * DataTableTypes feeds the theory the names of the concrete types the serializer's model defines.
 * Fill builds an instance in which every protobuf member is set, recursing through Sample into
 * nested objects, lists and maps. The object is written to a MemoryStream, rewound and read back
 * as the same type. AssertSameMembers then walks the members that Members also gave Fill and
 * reports the first difference by a dotted path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DalviVan;
using Phoenix;
using ProtoBuf;
using Xunit;

namespace Phoenix.Tests
{
    public class DataSerializerTests
    {
        // Every data table type: the ObjectDataBase classes the data managers load that the
        // serializer has in its model.
        public static IEnumerable<object[]> DataTableTypes()
        {
            PhoenixLibSerializer serializer = new PhoenixLibSerializer();
            return typeof(ObjectDataBase).Assembly.GetTypes()
                .Where(t => typeof(ObjectDataBase).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType
                            && t.GetConstructor(Type.EmptyTypes) != null && serializer.IsDefined(t))
                .OrderBy(t => t.FullName)
                .Select(t => new object[] { t.FullName });
        }

        [Theory]
        [MemberData(nameof(DataTableTypes))]
        public void DataTableTypeReadsBackWhatWasWritten(string typeName)
        {
            // throwOnError is true, so a name that no longer resolves fails the case instead of
            // giving null.
            Type type = typeof(ObjectDataBase).Assembly.GetType(typeName, true);
            object written = Fill(type, 0);

            object read;
            using (MemoryStream stream = new MemoryStream())
            {
                new PhoenixLibSerializer().Serialize(stream, written);
                stream.Position = 0;
                // A separate serializer instance does the reading, so the result rests on the
                // written bytes alone.
                read = new PhoenixLibSerializer().Deserialize(stream, null, type);
            }

            Assert.IsType(type, read);
            AssertSameMembers(written, read, typeName);
        }

        // The protobuf members of a type and of the bases that include it as a subtype; a class
        // that no base includes (Config) is a contract of its own.
        private static IEnumerable<MemberInfo> Members(Type type)
        {
            // Walks up while the base class has a ProtoInclude naming the class last added: for C
            // : B : A with A including B and B including C, the contract is C, B, A; without B's
            // include it is C alone and B's members are skipped.
            List<Type> contract = new List<Type> { type };
            while (contract[contract.Count - 1].BaseType != null
                   && contract[contract.Count - 1].BaseType.GetCustomAttributes<ProtoIncludeAttribute>(false).Any(i => i.KnownType == contract[contract.Count - 1]))
            {
                contract.Add(contract[contract.Count - 1].BaseType);
            }
            // Public instance members include inherited ones, so comparing DeclaringType with the
            // contract decides which of them count.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                .Where(m => m.IsDefined(typeof(ProtoMemberAttribute)) && contract.Contains(m.DeclaringType));
        }

        private static Type TypeOf(MemberInfo m)
        {
            return m is PropertyInfo ? ((PropertyInfo)m).PropertyType : ((FieldInfo)m).FieldType;
        }

        private static object Get(MemberInfo m, object obj)
        {
            return m is PropertyInfo ? ((PropertyInfo)m).GetValue(obj) : ((FieldInfo)m).GetValue(obj);
        }

        private static bool CanSet(MemberInfo m)
        {
            return m is FieldInfo || ((PropertyInfo)m).CanWrite;
        }

        private static void Set(MemberInfo m, object obj, object value)
        {
            if (m is PropertyInfo) ((PropertyInfo)m).SetValue(obj, value);
            else ((FieldInfo)m).SetValue(obj, value);
        }

        // Gives every protobuf member a value that differs from its default; lists get one more element.
        internal static object Fill(Type type, int depth)
        {
            object obj = Activator.CreateInstance(type);
            foreach (MemberInfo m in Members(type))
            {
                int tag = m.GetCustomAttribute<ProtoMemberAttribute>().Tag;
                Type itemType = ListItemType(TypeOf(m));
                if (itemType != null)
                {
                    // A list the constructor already made is reused so its seeded entries stay; a
                    // null one is replaced by a new instance of the member's own type.
                    IList list = (IList)Get(m, obj);
                    if (list == null)
                    {
                        list = (IList)Activator.CreateInstance(TypeOf(m));
                        Set(m, obj, list);
                    }
                    // Slots a list is seeded with but nothing set yet (null) get a value too.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == null) list[i] = Sample(itemType, tag, depth);
                    }
                    object item = Sample(itemType, tag, depth);
                    // Sample gives null for abstract types, for classes without a parameterless
                    // constructor and past the depth limit; such lists get no new element.
                    if (item != null) list.Add(item);
                }
                else if (typeof(IDictionary).IsAssignableFrom(TypeOf(m)))
                {
                    // Always a new map with one entry, both parts from Sample with the same tag: a
                    // Dictionary<int, string> at tag 4 gets 104 mapped to "text4".
                    IDictionary map = (IDictionary)Activator.CreateInstance(TypeOf(m));
                    Type[] kv = TypeOf(m).GetGenericArguments();
                    map.Add(Sample(kv[0], tag, depth), Sample(kv[1], tag, depth));
                    Set(m, obj, map);
                }
                else if (CanSet(m))
                {
                    object value = Sample(TypeOf(m), tag, depth);
                    if (value != null) Set(m, obj, value);
                }
            }
            return obj;
        }

        private static object Sample(Type type, int tag, int depth)
        {
            // Values derive from the tag, so members differ from each other: tag 7 gives "text7"
            // here and, for an int member, 107 below.
            if (type == typeof(string)) return "text" + tag;
            if (type == typeof(bool)) return true;
            if (type == typeof(byte[])) return new byte[] { 1, 2, (byte)tag };
            if (type.IsEnum)
            {
                Array values = Enum.GetValues(type);
                // GetValues returns members in value order, so this is the last one, which differs
                // from the default unless the enum's only member is zero.
                return values.GetValue(values.Length - 1);
            }
            // Convert.ChangeType throws OverflowException when 100 + tag does not fit, so a byte
            // member needs a tag of at most 155 and an sbyte one at most 27.
            if (type.IsPrimitive) return Convert.ChangeType(100 + tag, type);
            // Fill(type, 0) reaches Sample at depths 0 to 3 and fills nested objects down to depth
            // 4; Sample at depth 4 gives null, which ends self-referencing types; structs pass
            // without a declared constructor.
            if (depth > 3 || type.IsAbstract || (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null)) return null;
            return Fill(type, depth + 1);
        }

        private static Type ListItemType(Type type)
        {
            // byte[] implements IList<byte>; this keeps it one value for Sample instead of a list
            // filled element by element.
            if (type == typeof(string) || type == typeof(byte[])) return null;
            Type list = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return list == null ? null : list.GetGenericArguments()[0];
        }

        internal static void AssertSameMembers(object written, object read, string path)
        {
            Assert.True(read != null, path + " was not read back");
            foreach (MemberInfo m in Members(written.GetType()))
            {
                object a = Get(m, written), b = Get(m, read);
                string at = path + "." + m.Name;
                // Scalars, strings and byte[] are compared directly; a member written as null must
                // read back as null too, since Equals(null, b) is true only when b is null.
                if (a == null || a is string || a is byte[] || a.GetType().IsPrimitive || a.GetType().IsEnum)
                {
                    Assert.True(a is byte[] ? ((byte[])a).SequenceEqual((byte[])b) : Equals(a, b), at + ": wrote " + a + ", read " + b);
                }
                else if (a is IDictionary)
                {
                    IDictionary da = (IDictionary)a, db = (IDictionary)b;
                    Assert.True(db != null && da.Count == db.Count, at + ": map size differs");
                    foreach (object key in da.Keys)
                    {
                        Assert.True(db.Contains(key) && Equals(da[key], db[key]), at + "[" + key + "]: wrote " + da[key] + ", read " + (db.Contains(key) ? db[key] : "nothing"));
                    }
                }
                else if (a is IList)
                {
                    IList la = (IList)a, lb = (IList)b;
                    Assert.True(lb != null && la.Count == lb.Count, at + ": list length differs");
                    for (int i = 0; i < la.Count; i++)
                    {
                        // Elements that are objects are compared member by member with an indexed
                        // path; scalar elements with Equals.
                        if (la[i] != null && !la[i].GetType().IsPrimitive && !(la[i] is string) && !la[i].GetType().IsEnum) AssertSameMembers(la[i], lb[i], at + "[" + i + "]");
                        else Assert.True(Equals(la[i], lb[i]), at + "[" + i + "]: wrote " + la[i] + ", read " + lb[i]);
                    }
                }
                else
                {
                    // Anything else is a nested object; the path grows by member name, like
                    // Type.Member.Inner, so a failure names where it lies.
                    AssertSameMembers(a, b, at);
                }
            }
        }
    }
}
