/*
 * Guild task table row that links a GuildTaskType to a description and a unit entity ID. Two
 * static lookups scan PhoenixGame.GuildTaskDataManager by index and skip rows with ID 0. One maps
 * a task type to its row, and the other maps a unit entity ID back to a task type.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class GuildTaskData: ObjectDataBase
	{
	    public const int NullDataID = 0;

	    [ProtoMember(1)] [ShowPropertyInInspector(Category = "Details")] public GuildTaskType TaskType { get; set; }
	    [ProtoMember(2)] [ShowPropertyInInspector(Category = "Details")] public string Description { get; set; }

	    private SecureInt ___secured_UnitEntityId = 0;
	    [ProtoMember(3)] [ShowPropertyInInspector(Category = "Values", DataProviderType = typeof(UnitEntityDataProvider))] public int UnitEntityId { get { return ___secured_UnitEntityId; } set { ___secured_UnitEntityId = value; } }

	    public static GuildTaskData GetTaskByType(GuildTaskType taskType)
	    {
	        for (int i = 0; i < PhoenixGame.GuildTaskDataManager.ItemsCount; i++)
	        {
	            var data = PhoenixGame.GuildTaskDataManager.GetDataByIndex(i);

	            // If several rows share a type, the first match wins; the method returns null when
	            // no row has the type.
	            if (data.ID != NullDataID && data.TaskType == taskType)
	            {
	                return data;
	            }
	        }

	        return null;
	    }

	    public static GuildTaskType GetTaskByUnitEntityId(int unitEntityId)
	    {
	        for (int i = 0; i < PhoenixGame.GuildTaskDataManager.ItemsCount; i++)
	        {
	            var data = PhoenixGame.GuildTaskDataManager.GetDataByIndex(i);

	            if (data.ID != NullDataID && data.UnitEntityId == unitEntityId)
	            {
	                return data.TaskType;
	            }
	        }

	        // When no row has the given unit entity ID, UseUnit_Gunner is returned.
	        return GuildTaskType.UseUnit_Gunner;
	    }
	}
}
