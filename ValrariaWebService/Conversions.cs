/// <summary>The service's own field and object classes read from the engine's: each field copied by name.</summary>
public partial class MxField
{
	/// <summary>
	/// A null engine field becomes null. Otherwise a new service MxField receives the ten shared
	/// properties by name. The result is always exactly MxField, so subtype data such as a value or
	/// a range is not carried over.
	/// </summary>
	public static explicit operator MxField(Valraria.Data.MxField field)
	{
		if (field == null) return null;
		MxField f = new MxField();
		f.Key = field.Key;
		f.OptionListDefined = field.OptionListDefined;
		f.OptionListExclusive = field.OptionListExclusive;
		f.Mandatory = field.Mandatory;
		f.OptionListId = field.OptionListId;
		f.ResourceId = field.ResourceId;
		f.Modifiable = field.Modifiable;
		f.FieldLabel = field.FieldLabel;
		f.FieldName = field.FieldName;
		f.Tag = field.Tag;
		return f;
	}
}

public partial class MxObject
{
	/// <summary>
	/// Only Key is carried, so the result is a plain service MxObject whatever subtype the engine
	/// object had. Null maps to null.
	/// </summary>
	public static explicit operator MxObject(Valraria.Data.MxObject o)
	{
		if (o == null) return null;
		MxObject m = new MxObject();
		m.Key = o.Key;
		return m;
	}
}

public partial class MxAbObject
{
	/// <summary>
	/// Key and OwnerAddressBook are the only values copied. A null source gives null, not an empty
	/// object.
	/// </summary>
	public static explicit operator MxAbObject(Valraria.Data.MxAbObject o)
	{
		if (o == null) return null;
		MxAbObject m = new MxAbObject();
		m.Key = o.Key;
		m.OwnerAddressBook = o.OwnerAddressBook;
		return m;
	}
}

/// <summary>The lists of users that the service answers hold its own OptionListUser, each copied field by field from the engine's.</summary>
[System.Xml.Serialization.XmlInclude(typeof(OptionListUser))]
public partial class ValrariaWebServiceData
{
	/// <summary>
	/// Returns a new list in input order. The foreach casts every element to the engine
	/// OptionListUser, so any other element type throws. An empty input gives an empty list.
	/// </summary>
	private static System.Collections.ArrayList Users(System.Collections.ArrayList users)
	{
		System.Collections.ArrayList list = new System.Collections.ArrayList();
		foreach (Valraria.Data.OptionListUser u in users)
			list.Add(new OptionListUser
			{
				sDisplayName = u.sDisplayName, sUserId = u.sUserId, sUserKey = u.sUserKey, isSalesManager = u.isSalesManager,
				isSalesRepresentative = u.isSalesRepresentative, isCustomerServiceManager = u.isCustomerServiceManager,
				isCustomerServiceRepresentative = u.isCustomerServiceRepresentative, bAllowValrariaOrPortalLogin = u.bAllowValrariaOrPortalLogin,
				sHotlistRead = u.sHotlistRead, sHotlistModify = u.sHotlistModify, sCalendarRead = u.sCalendarRead, sCalendarModify = u.sCalendarModify,
				sDepartment = u.sDepartment, sDivision = u.sDivision, sPhone1 = u.sPhone1, sEmailAddress = u.sEmailAddress
			});
		return list;
	}
}
