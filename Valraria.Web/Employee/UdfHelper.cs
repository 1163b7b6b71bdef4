/*
 * Static helpers for user-defined field definitions: they pick a type icon, test for the
 * system-reserved type id range and wrap text in bold HTML.
 */
using System;
using Valraria.Data;

namespace Valraria.Employee
{
	public class UdfHelper
	{
		public const int SYSTEM_UDF_RANGE_START = 55000;
		public const int SYSTEM_UDF_RANGE_END = 59999;

		public UdfHelper()
		{
        }

        public static string GetUdfTypeImage(UdfDefinition udfDef)
        {
            // Boolean definitions choose between the yes/no and table images. Every other type
            // shows the formula image when FormulaStyle is set, and any DataType other than 0, 1
            // or 2 falls back to alphanumeric.
            switch (udfDef.DataType)
            {
                case 0: // boolean type
                    if (udfDef.YesNoStyle)
                        return Images.UDF.YesNo;
                    else
                        return Images.UDF.Table;
                case 1: // date type
                    if(udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    else
                        return Images.UDF.Date;
                case 2: // numeric type
                    if(udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    else
                        return Images.UDF.Numeric;
                default: // alphanumeric
                    if(udfDef.FormulaStyle)
                        return Images.UDF.Formula;
                    else
                        return Images.UDF.AlphaNumeric;
            }
        }

        public static bool IsPredefined(UdfDefinition udfDef)
        {
			// Both bounds are inclusive: 55000 and 59999 are predefined, while 54999 and 60000 are
			// not.
			if (udfDef.TypeId < SYSTEM_UDF_RANGE_START || udfDef.TypeId > SYSTEM_UDF_RANGE_END)
			{
				return false;
			}
			
			return true;
        }

		public static string MakeBoldHTML(string inputText)
		{
			// Null or empty input comes back unchanged; other text is wrapped without HTML
			// encoding.
			if(String.IsNullOrEmpty(inputText))
				return inputText;

			return String.Format("<b>{0}</b>", inputText);
		}
	}
}
