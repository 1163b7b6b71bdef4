using System;
using System.Collections.Generic;
using System.Globalization;

namespace Valraria.Data
{
	[Serializable]
	public class MxFieldList : MxList<MxField> { }

	public partial class UdfAccess
	{
		/// <summary>The type id of a user-defined field: a predefined field's fixed id, else the number its definition is stored under in the address book.</summary>
		internal static int UdfTypeId(AbStore store, string udfKey)
		{
			int id = SystemFields.TypeIdOf(udfKey);
			return id > 0 ? id : Convert.ToInt32(store.Scalar("SELECT rowid FROM MxObjects WHERE Key = @p0", udfKey));
		}

		/// <summary>
		/// The record's user-defined fields that hold a value, each carrying its definition's key and
		/// its type id in OptionListId.
		/// </summary>
		public MxFieldList ReadUdfList(string parentKey)
		{
			MxFieldList list = new MxFieldList();
			foreach (UdfDefinition d in ReadUdfDefinitionAndUdfList(parentKey, true))
			{
				if (d.Field == null || d.Field.IsNull) continue;
				d.Field.OptionListId = UdfTypeId(Store, d.Key);
				list.Add(d.Field);
			}
			return list;
		}
	}
}

namespace Valraria.Data
{
	public partial class UdfAccess
	{
		/// <summary>Removes the record's value of the user-defined field (the field's Key names its definition), if it has one.</summary>
		public void Delete(MxField field, string parentKey)
		{
			UdfValue v = Udfs.FindValue(Store, parentKey, field.Key);
			if (v != null) DeleteObject<UdfValue>(v.Key);
		}
	}

	/// <summary>Which users a list of users holds.</summary>
	public enum UserListReadType
	{
		UserListReadAll
	}

	public partial class UserAccess
	{
		/// <summary>The users shown on the whereabouts board (pegboard): every user of the address book.</summary>
		public UserList ReadPegboardUsersList()
		{
			return ReadList("");
		}

		public UserList ReadPegboardUsersList(UserListReadType readType)
		{
			return ReadPegboardUsersList();
		}

		/// <summary>
		/// Fills each user's FoundCurrent* pegboard fields from the appointment of that user which is
		/// under way now and marks its owner out of the office (PegboardState other than 0); clears them otherwise.
		/// </summary>
		public void UpdatePegboardWithCurrentAppointments(ref UserList users)
		{
			DateTime now = DateTime.Now;
			List<Appointment> current = new List<Appointment>();
			foreach (Appointment a in Store.ReadAll<Appointment>())
			{
				DateTime start, end;
				if (a.PegboardState.IsNull || a.PegboardState.Value == 0) continue;
				if (!DateTime.TryParse(a.DateTime.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out start)) continue;
				if (!DateTime.TryParse(a.EndDateTime.Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out end)) end = start;
				if (start <= now && now < end) current.Add(a);
			}
			foreach (User u in users)
			{
				u.Pegboard.FoundCurrentRemarks.Value = "";
				u.Pegboard.FoundCurrentName.Value = "";
				u.Pegboard.FoundCurrentAddressBookEntry.Value = "";
				foreach (Appointment a in current)
				{
					if (!string.Equals(a.OwnerId.Value, u.UserId.Value, StringComparison.OrdinalIgnoreCase) && a.OwnerId.Value != u.Key) continue;
					u.Pegboard.FoundCurrentRemarks.Value = a.Text.Value;
					u.Pegboard.FoundCurrentName.Value = u.DisplayName;
					u.Pegboard.FoundCurrentIcon.Value = a.IconType.IsNull ? 0 : a.IconType.Value;
					break;
				}
			}
		}

		/// <summary>Stores the changed user (its settings and whereabouts).</summary>
		public void Update(User user)
		{
			UpdateObject(user);
		}
	}
}

namespace Valraria.Data
{
	public partial class OptionAccess
	{
		/// <summary>The user-defined fields of the address book: each its name (DisplayValue) and type id (FieldValue).</summary>
		public OptionList ReadUdfNames()
		{
			OptionList list = new OptionList();
			foreach (UdfSetup s in Udfs.Setups(Store))
			{
				if (s is UdfSetupFolder) continue;
				Option o = new Option(0, s.Name.Value, UdfAccess.UdfTypeId(Store, s.Key).ToString());
				o.Key = s.Key;
				list.Add(o);
			}
			return list;
		}
	}
}
