using System;

namespace Valraria.Data
{
	/// <summary>The resource of the field's label in the customization strings; empty when the label is not customized.</summary>
	public partial class MxField
	{
		public string ResourceId = "";
	}

	public partial class MxLong
	{
		public int MinimumValue = int.MinValue;
		public int MaximumValue = int.MaxValue;
	}

	public partial class MxDouble
	{
		public double MinimumValue = double.MinValue;
		public double MaximumValue = double.MaxValue;
	}

	/// <summary>The formats in which the engine holds times, dates and both as text.</summary>
	public partial class MxDateTime
	{
		public const string MxTimePattern = "HH:mm:ss";
		public const string MxDatePattern = "yyyy-MM-dd";
		public const string MxDateTimePattern = "yyyy-MM-dd HH:mm:ss";
	}

	/// <summary>The key of the address book that holds the object; set when the object is first stored.</summary>
	public partial class MxAbObject
	{
		public string OwnerAddressBook;
	}
}
