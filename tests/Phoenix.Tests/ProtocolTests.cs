/*
 * Round-trips every message type ServerClient registers through PhoenixSerializer and compares the
 * fields set against those read back, using DataSerializerTests' Fill and AssertSameMembers. A
 * second test checks an enum field goes on the wire as the value its ProtoEnum attribute declares.
 */
using System;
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
            // Reads the private m_netMessageTypes array of a new ServerClient by reflection, so
            // the test cases follow whatever types it registers.
            Type[] table = (Type[])typeof(ServerClient).GetField("m_netMessageTypes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new ServerClient());
            // Empty slots in the table are skipped; each theory case gets the type's name only.
            return table.Where(t => t != null).Select(t => new object[] { t.Name });
        }

        [Theory]
        [MemberData(nameof(RegisteredMessageTypes))]
        public void RegisteredMessageComesBackWithTheFieldsThatWereSet(string typeName)
        {
            // Names are resolved in the protocol assembly under Phoenix.NetProtocol; passing true
            // makes GetType throw for an unknown name.
            Type type = typeof(CSessionInfo).Assembly.GetType("Phoenix.NetProtocol." + typeName, true);
            object sent = DataSerializerTests.Fill(type, 0);

            // As ServerClient does it: Serialize into a stream, Deserialize from it by message type.
            object received;
            using (MemoryStream stream = new MemoryStream())
            {
                new PhoenixSerializer().Serialize(stream, sent);
                stream.Position = 0;
                received = new PhoenixSerializer().Deserialize(stream, null, type);
            }

            DataSerializerTests.AssertSameMembers(sent, received, typeName);
        }

        [Fact]
        public void EnumFieldIsWrittenWithItsDeclaredWireValue()
        {
            CClient_TryLogin login = new CClient_TryLogin { SessionInfo = new CSessionInfo(), ClientPlatform = EClientPlatform.eWebPlayer };
            // The expected wire value comes from the enum member's ProtoEnum attribute, not from
            // its C# numeric value.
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
    }
}
