using System;

namespace Valraria.Data
{
	[Serializable]
	public partial class AppMemberList : LocationList { }

	[Serializable]
	public class UserList : MxList<User> { }

	public partial class UserAccess : MxAbAccess
	{
		public UserAccess(string loginString) : base(loginString) { }

		/// <summary>The user of this login.</summary>
		public User ReadLoggedInUser()
		{
			return ReadObject<User>(UserKey);
		}

		public User Read(string key) { return ReadObject<User>(key); }

		public UserList ReadList(string search) { return ReadObjects<User, UserList>(search); }
	}

	public partial class AddressBookMaster
	{
		public UserAccess CreateUserAccess(string loginString) { return new UserAccess(loginString); }
	}
}
