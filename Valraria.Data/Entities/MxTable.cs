using System.Xml.Serialization;

namespace Valraria.Data
{
	    /// <summary>The value of a table field: the chosen items; as text, their values one a line.</summary>
	    public class MxTable:MxField
	    {
	        public OptionList Items = new OptionList();

	        public override string Text
	        {
	            get
	            {
	                string[] values = new string[Items.Count];
	                for (int i = 0; i < Items.Count; i++) values[i] = Items[i].FieldValue;
	                return string.Join("\n", values);
	            }
	            set
	            {
	                Items.Clear();
	                if (value != null)
	                    foreach (string v in value.Split('\n'))
	                        if (v.Length > 0) Items.Add(new Option(0, v, v));
	                base.Text = value;
	            }
	        }

	        /// <summary>The chosen items' texts, separated by commas (a table whose items were chosen one by one is not null).</summary>
	        public override string ToFriendlyString(string cultureName)
	        {
	            string[] texts = new string[Items.Count];
	            for (int i = 0; i < Items.Count; i++) texts[i] = Items[i].DisplayValue;
	            return string.Join(", ", texts);
	        }

	        /// <summary>The chosen items' texts (the table editor hands them to its opener in a script string).</summary>
	        public override string ToString() { return ToFriendlyString(null); }
	    }
}
