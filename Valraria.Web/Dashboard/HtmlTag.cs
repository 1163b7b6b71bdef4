/*
 * Builds HTML markup as a tree of tag objects and renders it either as a string or as a
 * LiteralControl. Each tag holds a lowercased name, an attribute table, child tags and optional
 * inner text. Code renders the attributes, then each child's Code in turn, then the text. The
 * subclasses preset attributes for option, img and div elements through private Init helpers that
 * their constructors call.
 */
using System;
using System.Collections;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Dashboard {
    public class HtmlTag {
        private string tagName;
        private Hashtable attributes;
        private ArrayList innerTags;
        private string innerText;
        private bool innerTextSet;

        protected const string MAND_ARRAY_DECL = "MandatoryArrayDeclaration";

        /// <summary>
        /// Name is lowercased so that the br, img and input checks in Code also match names like
        /// "BR" or "Img".
        /// </summary>
        public HtmlTag(string Name) {
            this.tagName = Name.ToLower();
            this.attributes = new Hashtable();
            this.innerTags = new ArrayList();
            this.innerText = "";
            this.innerTextSet = false;
        }

        /// <summary>
        /// Setting text, even to "", marks the tag as having content, so Code writes a separate
        /// closing tag instead of a self-closing one.
        /// </summary>
        public void SetText(string text) {
            this.innerText = text;
            this.innerTextSet = true;
        }

        public virtual LiteralControl Control {
            get {
                return new LiteralControl(this.Code);
            }
        }

        /// <summary>
        /// Example: an "img" tag with src "a.gif" and no text renders as &lt;img src="a.gif"/&gt;,
        /// while an empty "div" renders as &lt;div&gt;&lt;/div&gt;. Attributes come out in
        /// Hashtable key order, which is not the order they were added. Only double quotes in
        /// attribute values are escaped, and inner text is appended unchanged.
        /// </summary>
        public virtual string Code {
            get {
                StringBuilder sb = new StringBuilder("<");
                sb.Append(this.tagName);
                foreach (object k in this.attributes.Keys) {
                    sb.AppendFormat(" {0}=\"{1}\"", k.ToString(), this.attributes[k.ToString()].ToString().Replace("\"", "&quot;"));
                }
                // Child tags are written before the text, so a tag with both places the text after
                // all of its children.
                if (this.innerTags.Count > 0 || this.innerTextSet) {
                    sb.Append(">");
                    for (int i = 0; i < this.innerTags.Count; i++) {
                        sb.Append(((HtmlTag)this.innerTags[i]).Code);
                    }
                    sb.Append(this.innerText);
                    sb.Append("</");
                    sb.Append(this.tagName);
                } else if (this.tagName != "br" && this.tagName != "img" && this.tagName != "input") {
                    sb.Append("></");
                    sb.Append(this.tagName);
                } else {
                    sb.Append("/");
                }
                sb.Append(">");
                return sb.ToString();
            }
        }

        public void InsertTag(HtmlTag tag) {
            innerTags.Add(tag);
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key already exists, so each attribute
        /// can be set only once per tag.
        /// </summary>
        public void AddAttribute(string Key, object Value) {
            attributes.Add(Key, Value);
        }

    }

    public class OptionTag : HtmlTag {
        private void Init(string FieldValue, string DisplayValue, bool Selected) {
            if (Selected) {
                this.AddAttribute("selected", "selected");
            }
            this.AddAttribute("value", FieldValue);
            // The display text is HTML-encoded here because Code writes inner text unescaped; the
            // value attribute gets only quote escaping.
            this.SetText(System.Web.HttpUtility.HtmlEncode(DisplayValue));
        }

        public OptionTag()
            : base("option") {
                // Empty text makes the tag render as <option></option> rather than <option/>.
                this.SetText("");
        }

        public OptionTag(string FieldValue)
            : base("option") {
                this.Init(FieldValue, FieldValue, false);
        }

        public OptionTag(string FieldValue, string DisplayValue)
            : base("option") {
                this.Init(FieldValue, DisplayValue, false);
        }

        public OptionTag(string FieldValue, string DisplayValue, bool Selected)
            : base("option") {
                this.Init(FieldValue, DisplayValue, Selected);
        }
    }

    public class ImageTag : HtmlTag {
        private void Init(string src, string onClick) {
            this.AddAttribute("border", "0");
            this.AddAttribute("src", src);
            // An empty onClick leaves the attribute out.
            if (onClick != "") {
                this.AddAttribute("onclick", onClick);
            }
        }

        public ImageTag(string src)
            : base("img") {
            Init(src, "");
        }

        public ImageTag(string src, string onClick)
            : base("img") {
            Init(src, onClick);
        }
    }

    public class DivTag : HtmlTag {
        private void Init(string id, string className) {
            // An empty id or class name is skipped rather than rendered as an empty attribute.
            if (id != "") {
                this.AddAttribute("id", id);
            }
            if (className != "") {
                this.AddAttribute("class", className);
            }
        }

        public DivTag()
            : base("div") {
            Init("", "");
        }
        public DivTag(string id)
            : base("div") {
            Init(id, "");
        }

        public DivTag(string id, string className)
            : base("div") {
            Init(id, className);
        }
    }

}
