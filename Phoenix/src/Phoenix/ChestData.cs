/*
 * Chest record with four int values, shown in the inspector under Open and serialized as protobuf
 * members 1 to 4. KeyItem and GatchaID store record IDs chosen in the inspector from
 * ItemDataProvider and RunesGatchaMachineDataProvider, while KeyCost and RunesFromChest are plain
 * counts.
 */
using DalviVan.SecureTypes;
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class ChestData : ObjectDataBase
    {
        public const int NullChestID = 0; 
        private SecureInt ___secured_KeyCost = (SecureInt)0;
        private SecureInt ___secured_KeyItem = (SecureInt)0;
        private SecureInt ___secured_GatchaID = (SecureInt)0;
        /// <summary>
        /// RunesFromChest defaults to 1, and KeyCost, KeyItem and GatchaID default to 0.
        /// </summary>
        private SecureInt ___secured_RunesFromChest = (SecureInt)1;        
        [ProtoMember(1), ShowPropertyInInspector(Category = "Open")]
        public int KeyCost { get { return ___secured_KeyCost; } set { ___secured_KeyCost = value; } }
        [ProtoMember(2), ShowPropertyInInspector(Category = "Open", DataProviderType = typeof(ItemDataProvider))]
        public int KeyItem { get { return ___secured_KeyItem; } set { ___secured_KeyItem = value; } }       
        [ShowPropertyInInspector(Category = "Open", DataProviderType = typeof(RunesGatchaMachineDataProvider)), ProtoMember(3)]
        public int GatchaID { get { return ___secured_GatchaID; } set { ___secured_GatchaID = value; } }        
        [ShowPropertyInInspector(Category = "Open"), ProtoMember(4)]
        public int RunesFromChest { get { return ___secured_RunesFromChest; } set { ___secured_RunesFromChest = value; } }
    }
}
