/*
 * Checks that data written as BSON with Json.NET loads through the game's readers. A one-item
 * Config table is serialized, loaded into an ObjectDataManager set to BSON and looked up by ID and
 * by name; an anonymous object holding LocalVariables is read as a behaviour tree whose int and
 * float getters must convert the BSON numbers. Empty input must be refused and leave the manager
 * empty.
 */
using System.IO;
using DalviVan;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Phoenix;
using Xunit;

namespace Phoenix.Tests
{
    public class GameDataBsonTests
    {
        // The game loads Configs.db as BSON (PhoenixGame.DBCreate.cs); the table is written here with the same serializer settings.
        [Fact]
        public void ConfigTableWrittenAsBsonIsReadBackThroughLoadFromBSON()
        {
            ObjectDataManagerData<Config> table = new ObjectDataManagerData<Config>();
            table.m_data.Add(new Config { ID = 7, Name = "Default", rvo_neighborDist = 5f });
            table.m_nextID = 8;

            byte[] bson;
            using (MemoryStream stream = new MemoryStream())
            {
                // Disposing the BsonWriter flushes everything into the stream before ToArray,
                // which still works on a closed MemoryStream.
                using (BsonWriter writer = new BsonWriter(stream))
                {
                    new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto }.Serialize(writer, table);
                }
                bson = stream.ToArray();
            }

            // InternalBinaryType selects BSON so LoadFromBytes takes that path; it returns true
            // only when the load succeeds.
            ObjectDataManager<Config> manager = new ObjectDataManager<Config> { InternalBinaryType = DBObjectInternalBinaryType.BSON };
            Assert.True(manager.LoadFromBytes(bson));

            Config config = manager.FindDataByID(7);
            Assert.NotNull(config);
            Assert.Equal("Default", config.Name);
            Assert.Equal(5f, config.rvo_neighborDist);
            // Assert.Same shows the name lookup returns the same instance as the ID lookup, not a
            // copy.
            Assert.Same(config, manager.FindDataByName("Default"));
        }

        // Behaviour trees are loaded as BSON too (BehaviorTree.LoadFromAssets): their numbers come back as long and double.
        [Fact]
        public void TreeVariablesReadBackFromBsonAsIntAndFloat()
        {
            byte[] bson;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(stream))
                {
                    // count is an int and speed a double; BSON hands them back as long and double,
                    // which the getters below must turn into int and float.
                    new JsonSerializer().Serialize(writer, new { LocalVariables = new { count = 3, speed = 2.5 } });
                }
                bson = stream.ToArray();
            }

            // null is passed as the first argument, so the tree is built from the bytes alone.
            DalviVan.BehaviorTree.BehaviorTree tree = DalviVan.BehaviorTree.BehaviorTree.LoadFromBytes(null, bson);
            Assert.Equal(3, tree.GetLocalVariableAsInt("count", 0));
            Assert.Equal(2.5f, tree.GetLocalVariableAsFloat("speed", 0f));
        }

        [Fact]
        public void EmptyBsonIsRefused()
        {
            ObjectDataManager<Config> manager = new ObjectDataManager<Config>();
            // A zero-length array fails the load and leaves ItemsCount at 0.
            Assert.False(manager.LoadFromBSON(new byte[0]));
            Assert.Equal(0, manager.ItemsCount);
        }
    }
}
