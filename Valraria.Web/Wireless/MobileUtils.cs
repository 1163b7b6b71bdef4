/*
 * Small helpers for the wireless pages. MyUdf snapshots a user-defined field definition into plain
 * public fields. ObjectType turns a key string into an integer object code by parsing it once and
 * testing it against object names in a fixed order. OptionsComparer orders Option items by their
 * display text. The classes share no state, and the rest only hold integer constants.
 */
namespace Valraria.Wireless
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Collections;
    using System.Data;
    using Valraria.Data;
    using Valraria;

    public class MyUdf
    {
        public UdfDefinition definition;
        public String DisplayValue;
        public String Name;
        public String Key;
        public String FieldKey;
        public int Type;
        public bool isEmpty;

        /// <summary>
        /// With a null definition every field keeps its default: null strings, Type 0 and isEmpty
        /// false. With a definition but no Field, DisplayValue and FieldKey become empty strings
        /// and isEmpty becomes true.
        /// </summary>
        public MyUdf(UdfDefinition udfDef)
        {
            definition = udfDef;
            if (definition != null)
            {
                Name = udfDef.FieldName;
                Type = udfDef.DataType;
                Key = udfDef.Key;
                if (udfDef.Field != null)
                {
                    DisplayValue = udfDef.Field.ToString();
                    FieldKey = udfDef.Field.Key;
                    isEmpty = false;
                }
                else
                {
                    DisplayValue = "";
                    FieldKey = "";
                    isEmpty = true;
                }
            }
        }
        /// <summary>
        /// Returns the field cast to MxString only when a definition and a field exist and Type is
        /// 3 (UdfType.String). In every other case it returns null, and assigning to it has no
        /// effect.
        /// </summary>
        public MxString StringField
        {
            get
            {
                if (definition != null)
                {
                    if (definition.Field != null)
                    {
                        // Type is the copy taken in the constructor, not a fresh read from the
                        // definition.
                        if (this.Type == UdfType.String)
                        {
                            return ((MxString)definition.Field);
                        }
                    }
                }
                return (null);
            }
            set
            {
            }
        }
    }

    public class UdfType 
    {
        public const int Table = 0;
        public const int Date = 1;
        public const int Alphanumeric = 2;
        public const int String = 3;
    }


    /// <summary>
    /// Used as a kind of enum to indicate possible values for the different object types
    /// </summary>
    public partial class ObjectType 
    {
        public const int Unknown = -1;

        public const int AbEntry = 1;
        public const int Company = 10;
        public const int Contact = 11; // legacy object
        public const int Individual = 12;
        public const int CsCase = 2;
        public const int Opportunity = 3;
        public const int Campaign = 4;
        public const int User = 5;
        public const int Group = 6;
        public const int Note = 7;
        public const int Appointment = 8;
        public const int Task = 9;

        /// <summary>
        /// If the MxKey constructor throws on the key, the result is Unknown (-1). Otherwise the
        /// first object name the key matches decides the code, and a key that matches none also
        /// gives Unknown.
        /// </summary>
        public static int GetObjectType(String key)
        {
            MxKey mxKey = null;
    
            try 
            {
                mxKey = new MxKey(key);
            }
            catch 
            {
                return (Unknown);
            }

            if (mxKey.IsForObject("AbEntry")) 
            {
                return AbEntry;
            }
            else if (mxKey.IsForObject("Company")) 
            {
                return ObjectType.Company;
            }
            else if (mxKey.IsForObject("Contact"))
            {
                return ObjectType.Contact;
            } 
            else if (mxKey.IsForObject("Individual"))
            { 
                return ObjectType.Individual;
            }
            else if (mxKey.IsForObject("CSCase")) 
            {
                return CsCase;
            } 
            else if (mxKey.IsForObject("Opportunity"))
            {
                return Opportunity;
            } 
            else if (mxKey.IsForObject("Campaign")) 
            {
                return Campaign;
            }
            else if (mxKey.IsForObject("User"))
            {
                return User;
            }
            else if (mxKey.IsForObject("Group")) 
            {
                return Group;
            }
            else if (mxKey.IsForObject("Note"))
            {
                return Note;
            } 
            else if (mxKey.IsForObject("Appointment"))
            {
                return Appointment;
            }
            else if (mxKey.IsForObject("Task"))
            {
                return Task;
            }
            return (Unknown);   
        }
    }
    
    public class OptionsComparer: IComparer 
    {
        #region IComparer Members

        /// <summary>
        /// Both arguments are cast to Option, so any other type throws InvalidCastException.
        /// DisplayValue is compared culture-invariantly, and a null sorts before any string.
        /// </summary>
        public int Compare(object x, object y)
        {
            Option opt1 = (Option)x;
            Option opt2 = (Option)y;
            return Comparer.DefaultInvariant.Compare(opt1.DisplayValue, opt2.DisplayValue);
        }
        #endregion
    }
    
    public class SpecialUDFTypeID 
    {
        public const int Category = 60025;
        public const int Product = 60028;
        public const int ConfidenceRating = 60045;
    }

}
