/*
 * Defines MxField, the partial base of the typed wrappers, holding key, label, name, resource id,
 * option list settings and mandatory and modifiable flags. The XmlInclude list lets XmlSerializer
 * read and write each subclass where an MxField is declared. UdfDefinition describes a
 * user-defined field and embeds an MxField created with it, and EntityRights keeps read and full
 * access member lists for an EntityType.
 */
using System;

using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections.Specialized;
using Valraria.Data;


    [XmlInclude(typeof(MxBoolean))]
    [XmlInclude(typeof(MxInteger))]
    [XmlInclude(typeof(MxDouble))]
    [XmlInclude(typeof(MxDateTime))]
    [XmlInclude(typeof(MxLong))]
    [XmlInclude(typeof(MxTable))]
    [XmlInclude(typeof(MxString))]
    [Serializable]  //so that webservices can use it
    public partial class MxField
    {
        public string Key;       
        public bool OptionListDefined;
        public bool OptionListExclusive;
        public bool Mandatory;
        public int OptionListId;
        public string ResourceId;
        public bool Modifiable;
        public string FieldLabel;
        public string FieldName;

        public object Tag; //Offline purpose, could be a list of ListItem or a WEB-UI object
    }

    [XmlInclude(typeof(KeyFieldDefinition))]
    [Serializable]  //so that webservices can use it
    public class UdfDefinition
    {
        public int CodeId;
        public bool AnnuallyRecurringNoYear;
        public bool AnnuallyRecurringWithYear;
        public int MaximumCharacters;
        public bool Encrypted;

        public string AlternateSortValue;
        public int UserClass;
        public int UserInt;
        public Option[] Items;
        public int TypeId;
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

        /// <summary>
        /// Field is created as a plain MxField, so it has none of a subclass's Value members until
        /// it is replaced.
        /// </summary>
        public MxField Field = new MxField();
        /// <summary>
        /// This Tag is separate from Field.Tag; setting one leaves the other unchanged.
        /// </summary>
        public object Tag;

    }

    public class EntityRights
    {
        public EntityType Type;
        /// <summary>
        /// Neither collection has an initializer, so both are null until assigned.
        /// </summary>
        public System.Collections.Specialized.StringCollection ReadAccessMembers;
        public System.Collections.Specialized.StringCollection FullAccessMembers;
    }

public class MxFieldInfo
{
}
