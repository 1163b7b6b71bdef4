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

		/// <summary>The user of this login, with the display name the user lists show.</summary>
		public User ReadLoggedInUser()
		{
			User user = ReadObject<User>(UserKey);
			if (string.IsNullOrEmpty(user.DisplayName)) user.DisplayName = OptionAccess.UserDisplayName(user);
			return user;
		}

		public User Read(string key) { return ReadObject<User>(key); }

		public UserList ReadList(string search) { return ReadObjects<User, UserList>(search); }
	}

	public partial class AddressBookMaster
	{
		public UserAccess CreateUserAccess(string loginString) { return new UserAccess(loginString); }
	}
}
