using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Web.UI;

namespace Valraria.Employee
{
    /// <summary>
    /// Constructs an html element with the specified tag name and attributes
    /// </summary>
    public class HtmlTag
    {
        //string constants
        protected const string MAND_ARRAY_DECL = "MandatoryArrayDeclaration";

        //vars
        private string tagName;
        private Hashtable attributes; //key,value pair of attributes
        private ArrayList innerTags; //List of tags to insert
        private string innerText;
        private bool innerTextSet;

        //ctors
        public HtmlTag(string Name)
        {
            tagName = Name.ToLower();
            attributes = new Hashtable();
            innerTags = new ArrayList();
            innerText = "";
            innerTextSet = false;
        }

        #region Properties

        public void SetText(string text)
        {
            innerText = text;
            innerTextSet = true;
        }

        /// <summary>
        /// Gets a rendered control
        /// </summary>
        public virtual LiteralControl Control
        {
            get
            {
                return new LiteralControl(Code);
            }
        }

        /// <summary>
        /// Returns the html representation of this tag's fully constructed state
        /// </summary>
        public virtual string Code
        {
            get
            {
                //get this tag
                System.Text.StringBuilder sb = new System.Text.StringBuilder("<");

                sb.Append(tagName);

                foreach (object s in attributes.Keys)
                    sb.AppendFormat(" {0}=\"{1}\"", s.ToString(), attributes[s.ToString()].ToString().Replace("\"", "&quot;")); //set the attribute
               
                if (innerTags.Count > 0 || innerTextSet)
                {
                    //close opening tag
                    sb.Append(">");

                    //cycle through any children
                    for (int i=0; i < innerTags.Count; i++)
                        sb.Append(((HtmlTag)innerTags[i]).Code);

                    //add inner text
                    sb.Append(innerText);

                    sb.Append("</");
                    sb.Append(tagName);
                }
                else if (tagName != "br" && tagName != "img" && tagName != "input")
                {
                    sb.Append("></");
                    sb.Append(tagName);
                }
                else
                {
                    sb.Append("/"); //brs have a simple <br /> with no closing!
                }

                //close tag
                sb.Append(">");
                
                return sb.ToString();
            }
        }
        #endregion

        #region Methods

        public void InsertTag(HtmlTag tag)
        {
            innerTags.Add(tag);
        }

        public void AddAttribute(string Key, object Value)
        {
            attributes.Add(Key, Value);
        }

        #endregion
    }

    /// <summary>
    /// Creates an < option> element
    /// </summary>
    public class OptionTag : HtmlTag
    {
        //ctor
        public OptionTag()
            : base("option")
        {
            SetText("");
        }

        public OptionTag(string FieldValue)
            : base("option")
        {
            Init(FieldValue,FieldValue,false);
        }

        public OptionTag(string FieldValue, string DisplayValue) 
            : base("option")
        {
            Init(FieldValue,DisplayValue,false);
        }

        public OptionTag(string FieldValue, string DisplayValue, bool Selected)
            : base("option")
        {
            Init(FieldValue, DisplayValue, Selected);
        }


        //utilities

        private void Init(string FieldValue, string DisplayValue, bool Selected)
        {
            if (Selected)
            {
                AddAttribute("selected", "selected");
            }

            AddAttribute("value", FieldValue);
            // An option's display text is plain text; other tags take markup as it is.
            SetText(System.Web.HttpUtility.HtmlEncode(DisplayValue));
        }
    }
    /// <summary>
    /// Creates an <img> element
    /// </summary>
    public class ImageTag : HtmlTag
    {
        //ctors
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

        //util

        /// <summary>
        /// Initializes a new < img> element
        /// </summary>
        /// <param name="src">image src</param>
        private void Init(string src, string onClick)
        {
            AddAttribute("border", "0");
            AddAttribute("src", src);
            if (onClick != "")
            {
                AddAttribute("onclick", onClick);
            }
        }
    }

    /// <summary>
    /// Creates a <div> element
    /// </summary>
    public class DivTag : HtmlTag
    {
        //ctors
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

        //util
        private void Init(string id, string className)
        {
            if (id != "")
            {
                AddAttribute("id", id);
            }
            if (className != "")
            {
                AddAttribute("class", className);
            }
        }

    }
}
