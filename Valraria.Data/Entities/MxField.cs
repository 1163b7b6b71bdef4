/*
 * Describes a user-defined field: its data type, limits, flags, choice items and the MxField built
 * from it. Also lists which members have read or full access to an entity type.
 */
using System;

namespace Valraria.Data
{
	using System.Xml.Serialization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using System.Collections.Specialized;


	    [Serializable]  //so that webservices can use it
	    public partial class UdfDefinition
	    {
	        public int CodeId;
	        public bool AnnuallyRecurringNoYear;
	        public bool AnnuallyRecurringWithYear;
	        /// <summary>
	        /// NewEmptyField copies this onto the new field only when it is above 0; otherwise the
	        /// field keeps its own limit.
	        /// </summary>
	        public int MaximumCharacters;
	        public bool Encrypted;

	        public string AlternateSortValue;
	        public int UserClass;
	        public int UserInt;
	        public OptionList Items = new OptionList();
	        public int TypeId;
	        /// <summary>
	        /// Holds a UdfDataType code: NewEmptyField builds MxDateTime for 1 or 4, MxDouble for 2
	        /// or 5, MxTable for 0 and MxString otherwise.
	        /// </summary>
	        public int DataType;
	        public string Owner;

	        public string Key;
	        public string Folder;

	        public bool FormulaStyle;
	        public bool YesNoStyle;      
	        public bool SingleSelect;        
	        public bool Inactive;
	        public bool InInactiveFolder;
	        public bool Mandatory;
	        public bool Modifiable;
	        public string FieldName;

	        public MxField Field = new MxField();
	        public object Tag;

	    }

	    public partial class EntityRights
	    {
	        public EntityType Type;
	        public System.Collections.Specialized.StringCollection ReadAccessMembers;
	        public System.Collections.Specialized.StringCollection FullAccessMembers;
	    }

	public class MxFieldInfo
	{
	}
}
