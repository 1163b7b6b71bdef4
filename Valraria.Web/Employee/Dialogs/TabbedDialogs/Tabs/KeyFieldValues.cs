/*
 * Builds a Hashtable that maps user-defined field keys to their current values as friendly strings
 * in the portal culture, taking regular fields first and system fields second. A key already
 * present is never overwritten, so a regular field wins over a system field with the same key.
 * Calling SetUDFValues again only adds keys that are still missing.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    [Serializable]
    public class KeyFieldValues
    {
        public Hashtable Values;
        private UdfDefinitionList regUdfList;
        private UdfDefinitionList sysUdfList;
        private AbEntry CurrentEntry;

        public KeyFieldValues(AbEntry Entry, UdfDefinitionList RegUdfList, UdfDefinitionList SysUdfList)
        {
            regUdfList = RegUdfList;
            sysUdfList = SysUdfList;
            CurrentEntry = Entry;
            Values = new Hashtable();

            SetUDFValues();
        }

        public void SetUDFValues()
        {
            string sValue;
            foreach (UdfDefinition udf in regUdfList)
            {
                sValue = "";

                // Bit value 4 of UserInt marks a hidden field; for example, UserInt 5 gives 5 & 4
                // = 4. In this regular loop a hidden field is not added at all.
                if ((udf.UserInt & 4) > 0)//hidden field, do not allow static value
                {
                    sValue = "";
                }
                else
                {
                    if (udf.Field != null)
                        sValue = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                    else
                        sValue = "";

                    if (Values[udf.Key] == null)
                    {
                        Values.Add(udf.Key, sValue);
                    }
                }
            }

            string sSystemValue;
            foreach (UdfDefinition udf in sysUdfList)
            {
                sSystemValue = "";
                // Unlike the regular loop, this one still adds a hidden system field, with an
                // empty value.
                if ((udf.UserInt & 4) > 0)//hidden field, do not allow static value
                {
                    sSystemValue = "";
                }
                else if (udf.Field != null)
                {
                    sSystemValue = udf.Field.ToFriendlyString(MaxData.GetPortalCultureString());
                }
                else
                {
                    sSystemValue = "";
                }
                if (Values[udf.Key] == null)
                {
                    Values.Add(udf.Key, sSystemValue);
                }
            }
        }
    }
}
