#region Using
using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using Valraria.Web;
#endregion

namespace Valraria.External
{
	/// <summary>
	/// The HtmlTag object expresses an existing or virtual HTML tag object
	/// </summary>
	/// <remarks>
	/// Class can generate:
	///	1) A LiteralControl object representing this tag
	///	2) A string of HTML expressing an opening tag, attributes, the tag's value, and the closing tag.
	///  also, it will include any embedded tags in it
	/// </remarks>
	public class HtmlTag
	{
		#region constants

		protected const string MAND_ARRAY_DECL = "MandatoryArrayDeclaration";

		#endregion

		#region private global members

		private string tagName;
		private Hashtable attributes;
		private ArrayList innerTags;
		private string innerText;
		private bool innerTextSet;

		#endregion

		/// <summary>
		/// Create tag object with name attribute
		/// </summary>
		/// <param name="Name">The name of the tag being created</param>
		public HtmlTag(string Name)
		{
			tagName = Name;
			attributes = new Hashtable();
			innerTags = new ArrayList();
			innerText = "";
			innerTextSet = false;
		}

		public void SetText(string text)
		{
			innerText = text;
			innerTextSet = true;
		}

		/// <summary>
		/// Get a LiteralControl object representing tag
		/// </summary>
		public virtual LiteralControl Control
		{
			get
			{
				return new LiteralControl(Code);
			}
		}

		/// <summary>
		/// Generates the HTML to represent tag with attributes and innertags presented as well
		/// </summary>
		/// <returns>The generated HTML.</returns>
		public virtual string Code
		{
			get
			{
				StringBuilder sb = new StringBuilder("<");
				sb.Append(tagName);
				// Hashtable enumeration order is unspecified, so attributes may come out in any
				// order. Null values are skipped, and double quotes inside a value become single
				// quotes so the value cannot close its own attribute.
				foreach (object obj in attributes.Keys)
				{
					if (attributes[obj.ToString()] != null)
					{
						sb.AppendFormat(" {0}=\"{1}\"", obj.ToString(), attributes[obj.ToString()].ToString().Replace("\"", "'"));
					}
				}
				// A tag with children or with text set (even to an empty string) gets a full
				// open/close pair. SetText("") is enough to force "<option></option>" instead of
				// the fallback forms.
				if (innerTags.Count > 0 || innerTextSet)
				{
					sb.Append(">");
					for (int i = 0; i < innerTags.Count; i++)
					{
						sb.Append(((HtmlTag)innerTags[i]).Code);
					}

					// Inner tags are written before the inner text, whatever order they were set
					// in.
					sb.Append(innerText);
					sb.Append("</");
					sb.Append(tagName);
				}
				else
				{
					// Only "br" and "img" are self-closed ("<br/>"). Every other empty tag gets an
					// explicit closing tag, e.g. "<div></div>".
					if (tagName != "br" && tagName != "img") // webform tags
					{
						sb.Append("></");
						sb.Append(tagName);
					}
					else
					{
						sb.Append("/");
					}
				}
				sb.Append(">");

				return sb.ToString();
			}
		}

		/// <summary>
		/// Add a tag within your current tag.
		/// </summary>
		/// <param name="tag">The tag to be inserted</param>
		public void InsertTag(HtmlTag tag)
		{
			innerTags.Add(tag);
		}

		/// <summary>
		/// Add an attribute to the tag, i.e. Select tag with attribute = "multiple".
		/// </summary>
		/// <param name="Key">The attribute</param>
		/// <param name="Value">the value assigned to the attribute</param>
		public void AddAttribute(string Key, object Value)
		{
			// Hashtable.Add throws on a duplicate key, so each attribute can be added only once
			// per tag.
			attributes.Add(Key, Value);
		}
	}

	public class OptionTag : HtmlTag
	{
		/// <summary>
		/// The "selected" attribute is added before "value", but the output order still follows the
		/// Hashtable.
		/// </summary>
		private void Init(string FieldValue, string DisplayValue, bool Selected)
		{
			if (Selected)
			{
				AddAttribute("selected", "selected");
			}
			AddAttribute("value", FieldValue);
			SetText(System.Web.HttpUtility.HtmlEncode(DisplayValue));
		}

		public OptionTag()
			: base("option")
		{
			// Setting empty text makes the option render as "<option></option>" rather than
			// self-closed.
			SetText("");
		}

		public OptionTag(string FieldValue)
			: base("option")
		{
			Init(FieldValue, FieldValue, false);
		}

		public OptionTag(string FieldValue, string DisplayValue)
			: base("option")
		{
			Init(FieldValue, DisplayValue, false);
		}

		public OptionTag(string FieldValue, string DisplayValue, bool Selected)
			: base("option")
		{
			Init(FieldValue, DisplayValue, Selected);
		}
	}

	/// <summary>
	/// Represents an HTML img (image) tag.
	/// </summary>
	public class ImageTag : HtmlTag
	{
		private void Init(string src, string onClick)
		{
			AddAttribute("border", "0");
			AddAttribute("src", src);
			// An empty onClick means no onclick attribute at all; a null onClick is not equal to
			// "" and is passed through.
			if (onClick != "")
			{
				AddAttribute("onclick", onClick);
			}
		}

		public ImageTag(string src)
			: base("img")
		{
			Init(src, "");
		}

		public ImageTag(string src, string onClick)
			: base("img")
		{
			Init(src, onClick);
		}
	}

	/// <summary>
	/// Represents an HTML DIV tag
	/// </summary>
	public class DivTag : HtmlTag
	{
		private void Init(string id, string className)
		{
			// Empty id or class names are left off the tag rather than written as empty
			// attributes.
			if (id != "")
			{
				AddAttribute("id", id);
			}
			if (className != "")
			{
				AddAttribute("class", className);
			}
		}

		public DivTag()
			: base("div")
		{
			Init("", "");
		}

		public DivTag(string id)
			: base("div")
		{
			Init(id, "");
		}

		public DivTag(string id, string className)
			: base("div")
		{
			Init(id, className);
		}
	}
}
