namespace Valraria.Wireless
{
	public partial class UdfManager
	{
		/// <summary>The ids of the predefined fields that the Wireless pages open by id.</summary>
		public enum UdfSystemID
		{
			OPPTY_CATEGORY = 60025,
			OPPTY_PRODUCT = 60028,
			CASE_PRODUCT = 60028
		}
	}

	public partial class ObjectType
	{
		public enum ObjectTypes
		{
			OBJECT_TYPE_USER = User,
			OBJECT_TYPE_GROUP = Group,
			OBJECT_TYPE_INDIVIDUAL = Individual
		}
	}
}
