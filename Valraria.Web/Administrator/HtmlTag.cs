/*
 * Builds HTML markup as a string from a tag name, attributes, child tags and inner text. Code
 * renders the children recursively before the text. Control wraps that output in a LiteralControl
 * for adding to a page.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Collections;

namespace Valraria.Administrator
{

/// <summary>
/// Builds the markup of an HTML element.
/// </summary>
public class HtmlTag
{
	protected const string MAND_ARRAY_DECL = "MandatoryArrayDeclaration";
    private string tagName;
    /// <summary>
    /// Hashtable keys are enumerated in no guaranteed order, so the order of the rendered
    /// attributes can differ from the order in which they were added.
    /// </summary>
    private Hashtable attributes;
    private ArrayList innerTags;
    private string innerText;
    /// <summary>
    /// This flag lets SetText("") still produce an open and close tag pair with nothing between
    /// them.
    /// </summary>
    private bool innerTextSet;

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
    
    public virtual LiteralControl Control
    {
        get
        {
            // Each call builds a new control from the tag's state at that moment.
            return new LiteralControl(this.Code);
        }
    }

    public virtual string Code
    {
        get
        {
            StringBuilder tagHtml = new StringBuilder("<");
            tagHtml.Append(tagName);
            foreach( string Key in attributes.Keys)
            {
                if(attributes[Key] != null)
                    tagHtml.AppendFormat(" {0}=\"{1}\"", Key, attributes[Key].ToString().Replace("\"","'"));
            }
            // A DivTag("a") with SetText("x") renders as <div id="a">x</div>. Child tags come
            // before the text.
            if(innerTags.Count > 0 || innerTextSet == true)
            {
                tagHtml.Append(">");
                for(int i=0; i<innerTags.Count; i++)
                {
                    tagHtml.Append(((HtmlTag)innerTags[i]).Code);
                }
                tagHtml.Append(innerText);
                tagHtml.Append("</"); tagHtml.Append(tagName);
            }
            else if( tagName != "br" && tagName != "img" )
            {
                tagHtml.Append("></"); tagHtml.Append(tagName); 
            }
            else
                tagHtml.Append("/");

            tagHtml.Append(">");

            return tagHtml.ToString();
        }
    }

    public void InsertTag(HtmlTag tag)
    {
        innerTags.Add(tag);
    }

    public void AddAttribute(string Key, object Value)
    {
        // Hashtable.Add throws ArgumentException if the same attribute key is added twice.
        attributes.Add(Key, Value);
    }
}

}
