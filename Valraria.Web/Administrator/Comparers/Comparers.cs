using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Valraria.Data;
using Valraria.Data.Cached;

    /// <summary>
    /// Implements the IComparer interface to allow
    /// custom comparing of the data rows. If this class
    /// is passed as a parameter to the Array.Sort method,
    /// we can sort a DataGrid's columns by a specified 
    /// value, based on our own logic.
    /// </summary>
    namespace Valraria.Administrator.Comparers
    {
        // used to sort AddressBook objects
        public class AddressBookComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              AddressBook objectX = (AddressBook)x;
              AddressBook objectY = (AddressBook)y;
              return System.Collections.Comparer.DefaultInvariant.Compare(objectX.DisplayName, objectY.DisplayName);
            }
        }

        // used to sort UdfDefinition of Options (Pull Down, Radio Buttons)
        public class OptionsComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              Option objectX = (Option)x;
              Option objectY = (Option)y;
              return System.Collections.Comparer.DefaultInvariant.Compare(objectX.DisplayValue, objectY.DisplayValue);
            }
        }

        // used to sort UdfSetupTableItem depending on the alternate sort value
        public class UdfSetupTableItemComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                var itemX = (UdfSetupTableItem)x;
                var itemY = (UdfSetupTableItem)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(itemX.AlternateSortValue.Value, itemY.AlternateSortValue.Value);
            }
        }

        // used to sort UdfSetupTableItem depending on the display name
        public class UdfSetupTableItemDisplayNameComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                var itemX = (UdfSetupTableItem)x;
                var itemY = (UdfSetupTableItem)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(itemX.Name.Value, itemY.Name.Value);
            }
        }

        // used to sort OpportunityStage objects
        public class OpportunityStageComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              OpportunityStage objectX = (OpportunityStage)x;
              OpportunityStage objectY = (OpportunityStage)y;
              // Descending: y comes first. The sum is of From and To, e.g. 10+20 and 5+40; the
              // result depends on the type of Value, being addition for numbers and joining for
              // strings.
              return System.Collections.Comparer.DefaultInvariant.Compare(objectY.From.Value + objectY.To.Value, objectX.From.Value + objectX.To.Value);
            }
        }

        // used to sort Option objects by FieldValue
        public class OptionsComparerByFieldValue : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option objectX = (Option)x;
                Option objectY = (Option)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectX.FieldValue, objectY.FieldValue);
            }
        }

        // used to sort Option objects by FieldValue
        public class OptionsComparerByFieldDisplayValueDesc : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option objectX = (Option)x;
                Option objectY = (Option)y;
                // Descending on FieldValue with display value as tie-break, comparing the field
                // values first and the display texts only when the field values are equal.
                int result = System.Collections.Comparer.DefaultInvariant.Compare(objectY.FieldValue, objectX.FieldValue);
                if (result != 0)
                {
                    return result;
                }
                return System.Collections.Comparer.DefaultInvariant.Compare(objectX.DisplayValue, objectY.DisplayValue);
            }
        }

        // used to sort Option objects by FieldValue Descending
        public class OptionsComparerByFieldValueDesc : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option objectX = (Option)x;
                Option objectY = (Option)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectY.FieldValue, objectX.FieldValue);
            }
        }

        // used to sort Option objects by FieldValue as an integer
        public class OptionsComparerByFieldIntegerValue : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option objectX = (Option)x;
                Option objectY = (Option)y;
                // Throws FormatException if a field value is not an integer.
                return System.Collections.Comparer.DefaultInvariant.Compare(Convert.ToInt32(objectX.FieldValue), Convert.ToInt32(objectY.FieldValue));
            }
        }

        // used to sort Option objects by FieldValue Descending as an integer
        public class OptionsComparerByFieldIntegerValueDesc : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option objectX = (Option)x;
                Option objectY = (Option)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(Convert.ToInt32(objectY.FieldValue), Convert.ToInt32(objectX.FieldValue));
            }
        }

        // used to sort OpportunityRole objects by Weight Descending
        public class OpportunityRoleComparerByWeightDescending : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                OpportunityRole objectX = (OpportunityRole)x;
                OpportunityRole objectY = (OpportunityRole)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectY.Weight.Value, objectX.Weight.Value);
            }
        }

        // used to sort OpportunityStep objects 
        public class OpportunityStepComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                OpportunityStep objectX = (OpportunityStep)x;
                OpportunityStep objectY = (OpportunityStep)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectX.Order.Value, objectY.Order.Value);
            }
        }

        // used to sort OpportunityStep objects by date
        public class OpportunityStepByDateComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                OpportunityStep objectX = (OpportunityStep)x;
                OpportunityStep objectY = (OpportunityStep)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(DateTime.Parse(objectX.StartDate.DateValue).Ticks, DateTime.Parse(objectY.StartDate.DateValue).Ticks);
            }
        }

        // used to sort OpportunityActivity objects 
        public class OpportunityActivityComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                OpportunityActivity objectX = (OpportunityActivity)x;
                OpportunityActivity objectY = (OpportunityActivity)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectX.Order.Value, objectY.Order.Value);
            }
        }

        // used to sort Standing objects 
        public class StandingComparerDesc : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                OpportunityStanding objectX = (OpportunityStanding)x;
                OpportunityStanding objectY = (OpportunityStanding)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(objectY.Score.Value, objectX.Score.Value);
            }
        }

        // used to sort User objects for pull down/radio fields
        public class UserComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                // Dispatches on the runtime type name; mixed or other types compare as equal.
                if (x.GetType().Name == "Option")
                {
                    Option optionX = (Option)x;
                    Option optionY = (Option)y;

                    try
                    {
                        // open sesame (empty option) goes at top of list
                        if ((optionX.FieldValue == "") && (optionY.FieldValue != ""))
                        {
                            return -1;
                        }
                        else if ((optionY.FieldValue == "") && (optionX.FieldValue != ""))
                        {
                            return 1;
                        }  // groups go at bottom of list
                        else if (optionX.DisplayValue.StartsWith("[") && !optionY.DisplayValue.StartsWith("["))
                        {
                            return 1;
                        }
                        else if (optionY.DisplayValue.StartsWith("[") && !optionX.DisplayValue.StartsWith("["))
                        {
                            return -1;
                        }
                        else
                        {
                            return System.Collections.Comparer.DefaultInvariant.Compare(optionX.DisplayValue, optionY.DisplayValue);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else if (x.GetType().Name == "User")
                {

                    User userX = (User)x;
                    User userY = (User)y;

                    try
                    {
                        // open sesame (empty user) goes at top of list
                        if ((userX.DisplayName == "") && (userY.DisplayName != ""))
                        {
                            return -1;
                        }
                        else if ((userY.DisplayName == "") && (userX.DisplayName != ""))
                        {
                            return 1;
                        } // groups go at bottom of list
                        else if (userX.DisplayName.StartsWith("[") && !userY.DisplayName.StartsWith("["))
                        {
                            return 1;
                        }
                        else if (userY.DisplayName.StartsWith("[") && !userX.DisplayName.StartsWith("["))
                        {
                            return -1;
                        }
                        else
                        {
                            return System.Collections.Comparer.DefaultInvariant.Compare(userX.DisplayName, userY.DisplayName);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        // used to sort User objects (DisplayName) for UsersPlus list pagination
        public class UserObjectComparerByDisplayName : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                User userX = (User)x;
                User userY = (User)y;
                return System.Collections.Comparer.DefaultInvariant.Compare(userX.DisplayName, userY.DisplayName);
            }
        }

      // used to sort option fields numerically if possible otherwise use string comp
      public class OptionFieldValueComparer : System.Collections.IComparer
      {
        public int Compare(Object x, Object y)
        {
          Option optionX = (Option)x;
          Option optionY = (Option)y;

          try
          {
            // The inner catch swallows parse failures and falls back to text comparison; mixing
            // numeric and non-numeric values can give an inconsistent order.
            try
            {
              // Try for the simple integer comparison
              int y1 = Convert.ToInt32(optionX.FieldValue);
              int y2 = Convert.ToInt32(optionY.FieldValue);
              return System.Collections.Comparer.DefaultInvariant.Compare(y1, y2);
            }
            // not doable try value text comparison
            catch { }
            // sort on the field value as text
            return System.Collections.Comparer.DefaultInvariant.Compare(optionX.FieldValue, optionY.FieldValue);
          }
          catch (Exception ex)
          {
            throw ex;
          }
        }
      }
      
      // used to sort UdfDefinition depending on the alternate sort value
        public class UDFComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              UdfDefinition udfX = (UdfDefinition)x;
              UdfDefinition udfY = (UdfDefinition)y;
              return System.Collections.Comparer.DefaultInvariant.Compare(udfX.AlternateSortValue, udfY.AlternateSortValue);
            }
        }

        // used to sort KeyFieldDefinition depending on the alternate sort value
        public class KeyFieldComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              KeyFieldDefinition udfX = (KeyFieldDefinition)x;
              KeyFieldDefinition udfY = (KeyFieldDefinition)y;
              // Descending by sort value parsed as an integer; a non-numeric value throws.
              return System.Collections.Comparer.DefaultInvariant.Compare(Convert.ToInt32(udfY.KeyFieldSortValue), Convert.ToInt32(udfX.KeyFieldSortValue));
            }
        }

        // used to sort UDF items depending on the alternate sort value
        public class UDFItemComparerBySortIndex : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option optionX = (Option)x;
                Option optionY = (Option)y;
                try
                {
                    return System.Collections.Comparer.DefaultInvariant.Compare(optionX.AlternateSortValue, optionY.AlternateSortValue);

                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        // used to sort sys_fields depending on the UDF Label
        public class UDFComparerByLabel : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                MaxField udfX = (MaxField)x;
                MaxField udfY = (MaxField)y;

                // When either side has no sort index both sort by label; this can make the order
                // inconsistent across a mixed list.
                if ((udfX.SortIndex.Length == 0) || (udfY.SortIndex.Length == 0))
                {
                    return System.Collections.Comparer.DefaultInvariant.Compare(udfX.Label, udfY.Label);
                }
                else if ((udfX.Definition != null) && (udfY.Definition != null))
                {
                    return System.Collections.Comparer.DefaultInvariant.Compare(udfX.Definition.AlternateSortValue, udfY.Definition.AlternateSortValue);
                }
                else
                {
                    return System.Collections.Comparer.DefaultInvariant.Compare(udfX.SortIndex, udfY.SortIndex);
                }
            }
        }

        // used to sort UdfDefinition depending on the Key value
        public class UDFComparerByKey : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              UdfDefinition udfX = (UdfDefinition)x;
              UdfDefinition udfY = (UdfDefinition)y;
              return System.Collections.Comparer.DefaultInvariant.Compare(udfX.Key, udfY.Key);
            }
        }

        // used to sort Task objects but dates in time series
        public class TaskComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              return Compare((Task)x, (Task)y);
            }

            private Int32 Compare(Task x, Task y)
            {
              // Dates are parsed with the current culture, so stored text must match it;
              // unparsable text throws.
              return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);
            }
        }

        // used to sort Appointment objects but dates in time series
        public class ApptComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              return Compare((Appointment)x, (Appointment)y);
            }

            private Int32 Compare(Appointment x, Appointment y)
            {
              return Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks);
            }
        }

        // used to sort AppMember objects by display name
        public class AppMemberComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              return Compare((AppMember)x, (AppMember)y);
            }

            private Int32 Compare(AppMember x, AppMember y)
            {
              return Comparer.DefaultInvariant.Compare(x.DisplayName, y.DisplayName);
            }
        }

        // used to sort Resource objects by name
        public class ResourceComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
              return Compare((Valraria.Data.Resource)x, (Valraria.Data.Resource)y);
            }

            private Int32 Compare(Valraria.Data.Resource x, Valraria.Data.Resource y)
            {
              return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
            }
        }

        // used to sort AnnouncementsList objects by sortindex
        public class AnnouncementsComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                Option optionX = (Option)x;
                Option optionY = (Option)y;
                // Descending, so the highest sort value comes first.
                return System.Collections.Comparer.DefaultInvariant.Compare(optionY.AlternateSortValue, optionX.AlternateSortValue);
            }
        }

        // used to sort report columns by name
        public class ColumnSetupComparer : System.Collections.IComparer
        {
            public Int32 Compare(Object x, Object y)
            {
                return Compare((ColumnSetup)x, (ColumnSetup)y);
            }

            public Int32 Compare(ColumnSetup x, ColumnSetup y)
            {
                return Comparer.DefaultInvariant.Compare(x.Name.Value, y.Name.Value);
            }
        }
    }
