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

		/// <summary>The users found, each with the display name the user lists show.</summary>
		public UserList ReadList(string search)
		{
			UserList users = ReadObjects<User, UserList>(search);
			foreach (User user in users) if (string.IsNullOrEmpty(user.DisplayName)) user.DisplayName = OptionAccess.UserDisplayName(user);
			return users;
		}
	}

	public partial class AddressBookMaster
	{
		public UserAccess CreateUserAccess(string loginString) { return new UserAccess(loginString); }
	}
}
