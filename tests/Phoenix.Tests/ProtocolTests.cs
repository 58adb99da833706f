using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Phoenix.Network;
using Phoenix.NetProtocol;
using ProtoBuf;
using Xunit;

namespace Phoenix.Tests
{
    public class ProtocolTests
    {
        // The message types a Phoenix.Network.ServerClient registers, read from its message table.
        public static IEnumerable<object[]> RegisteredMessageTypes()
        {
            Type[] table = (Type[])typeof(ServerClient).GetField("m_netMessageTypes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new ServerClient());
            return table.Where(t => t != null).Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(RegisteredMessageTypes))]
        public void RegisteredMessageComesBackWithTheFieldsThatWereSet(string typeName)
        {
            Type type = typeof(CSessionInfo).Assembly.GetType("Phoenix.NetProtocol." + typeName, true);
            object sent = Fill(type, 0);

            // As ServerClient does it: Serialize into a stream, Deserialize from it by message type.
            object received;
            using (MemoryStream stream = new MemoryStream())
            {
                new PhoenixSerializer().Serialize(stream, sent);
                stream.Position = 0;
                received = new PhoenixSerializer().Deserialize(stream, null, type);
            }

            AssertSameFields(sent, received, typeName);
        }

        [Fact]
        public void EnumFieldIsWrittenWithItsDeclaredWireValue()
        {
            CClient_TryLogin login = new CClient_TryLogin { SessionInfo = new CSessionInfo(), ClientPlatform = EClientPlatform.eWebPlayer };
            int declared = typeof(EClientPlatform).GetField(nameof(EClientPlatform.eWebPlayer)).GetCustomAttribute<ProtoEnumAttribute>().Value;

            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                new PhoenixSerializer().Serialize(stream, login);
                bytes = stream.ToArray();
            }

            // Field 5 (ClientPlatform) as a varint: tag byte (5 << 3) | 0, then the value.
            int at = Array.IndexOf(bytes, (byte)(5 << 3));
            Assert.True(at >= 0, "ClientPlatform was not written");
            Assert.Equal(declared, bytes[at + 1]);
        }

        private static IEnumerable<PropertyInfo> Members(Type type)
        {
            return type.GetProperties().Where(p => p.IsDefined(typeof(ProtoMemberAttribute)))
                .OrderBy(p => p.GetCustomAttribute<ProtoMemberAttribute>().Tag);
        }

        // Gives every protobuf member a value that differs from its default; lists get one element.
        private static object Fill(Type type, int depth)
        {
            object obj = Activator.CreateInstance(type);
            foreach (PropertyInfo p in Members(type))
            {
                int tag = p.GetCustomAttribute<ProtoMemberAttribute>().Tag;
                Type itemType = ListItemType(p.PropertyType);
                if (itemType != null)
                {
                    IList list = (IList)p.GetValue(obj);
                    if (list == null)
                    {
                        list = (IList)Activator.CreateInstance(p.PropertyType);
                        p.SetValue(obj, list);
                    }
                    list.Add(Sample(itemType, tag, depth));
                }
                else if (p.CanWrite)
                {
                    p.SetValue(obj, Sample(p.PropertyType, tag, depth));
                }
            }
            return obj;
        }

        private static object Sample(Type type, int tag, int depth)
        {
            if (type == typeof(string)) return "text" + tag;
            if (type == typeof(bool)) return true;
            if (type == typeof(byte[])) return new byte[] { 1, 2, (byte)tag };
            if (type.IsEnum)
            {
                Array values = Enum.GetValues(type);
                return values.GetValue(values.Length - 1);
            }
            if (type.IsPrimitive) return Convert.ChangeType(100 + tag, type);
            return Fill(type, depth + 1);
        }

        private static Type ListItemType(Type type)
        {
            if (type == typeof(string) || type == typeof(byte[])) return null;
            Type list = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return list == null ? null : list.GetGenericArguments()[0];
        }

        private static void AssertSameFields(object sent, object received, string path)
        {
            Assert.NotNull(received);
            foreach (PropertyInfo p in Members(sent.GetType()))
            {
                object a = p.GetValue(sent), b = p.GetValue(received);
                string at = path + "." + p.Name;
                if (a == null || a is string || a is byte[] || a.GetType().IsPrimitive || a.GetType().IsEnum)
                {
                    Assert.True(a is byte[] ? ((byte[])a).SequenceEqual((byte[])b) : Equals(a, b), at + ": sent " + a + ", got " + b);
                }
                else if (a is IList)
                {
                    IList la = (IList)a, lb = (IList)b;
                    Assert.True(lb != null && la.Count == lb.Count, at + ": list length differs");
                    for (int i = 0; i < la.Count; i++)
                    {
                        if (la[i] != null && la[i].GetType().IsDefined(typeof(ProtoContractAttribute))) AssertSameFields(la[i], lb[i], at + "[" + i + "]");
                        else Assert.True(Equals(la[i], lb[i]), at + "[" + i + "]: sent " + la[i] + ", got " + lb[i]);
                    }
                }
                else
                {
                    AssertSameFields(a, b, at);
                }
            }
        }
    }
}
