/*
 * Holds form and menu layout descriptions. AutoBlock and AutoField are filled from XML block and
 * field elements through the inherited NodeCheck and SetAttribute helpers, and MenuBlock renders a
 * collapsible menu section as nested tag objects. A block's Load creates one AutoField per child
 * node and loads each in turn, so a whole form description loads from its block element down.
 * BlockDiv builds a title bar whose script calls use the numeric id passed in, which ties each
 * section's elements to that id.
 */
using System;
using System.Xml;
using System.Collections;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.WebControls;

using Valraria.Enums;

using Valraria.Data;

namespace Valraria.External
{
    /// <summary>
    /// Describes entire block for auto-generation
    /// </summary>
    public class AutoBlock : AutoBase
    {
        public bool Dynamic;                 // If yes - child nodes of this block are not parsed
        public string DynamicId;                 // Dynamic block id

        // not dynamic
        public string Title;                 // Block title
        public AutoField[] Fields;                // Fields inside

        public AutoBlock()
        {
            Dynamic = false;
        }

        /// <summary>
        /// Loads block data from XmlNode
        /// </summary>
        /// <param name="node">Xml element</param>
        public void Load(XmlNode node)
        {
            NodeName = "block";
            NodeCheck(node);
            SetAttribute(ref Dynamic, node, "dynamic");
            // A dynamic block reads only its id and returns, so Title stays unset and Fields stays
            // null.
            if (Dynamic)
            {
                SetAttribute(ref DynamicId, node, "id");
                return;
            }
            SetAttribute(ref Title, node, "title");
            // Each child node of any kind takes one slot and is passed to AutoField.Load, so all
            // of a block's children are loaded as field elements.
            Fields = new AutoField[node.ChildNodes.Count];
            int i = 0;
            foreach (XmlNode node2 in node.ChildNodes)
            {
                Fields[i] = new AutoField();
                Fields[i++].Load(node2);
            }
        }
    }

    /// <summary>
    /// Describes entire field for auto-generation
    /// </summary>
    public class AutoField : AutoBase
    {
        public string Id;                  // Control id
        public string Label;               // Label title
        public string Type;                // Control type, default textbox
        public int Width;               // Width, default 10
        public int RowCount;            // Row count, default 1
        public string LabelPosition;       // Label position, default left
        public bool EndOfRow;

        /// <summary>
        /// Defaults in place before Load runs: textbox type, width 10, one row, label on the left
        /// and end of row set.
        /// </summary>
        public AutoField()
        {
            Width = 10;
            RowCount = 1;
            EndOfRow = true;
            Type = "textbox";
            LabelPosition = "left";

        }

        #region Loading

        /// <summary>
        /// Loads field data from XmlNode
        /// </summary>
        /// <param name="node">Xml element</param>
        public void Load(XmlNode node)
        {
            // Reads the id, type, width, label, rowcount, endofrow and labelposition attributes;
            // converting each into its field type is left to SetAttribute.
            NodeName = "field";
            NodeCheck(node);
            SetAttribute(ref Id, node, "id");
            SetAttribute(ref Type, node, "type");
            SetAttribute(ref Width, node, "width");
            SetAttribute(ref Label, node, "label");
            SetAttribute(ref RowCount, node, "rowcount");
            SetAttribute(ref EndOfRow, node, "endofrow");
            SetAttribute(ref LabelPosition, node, "labelposition");
        }

        #endregion

    }

    /// <summary>
    /// Describes one collapsible menu section. The constructors differ only in whether they set
    /// IFrameSource or Visible, and all start with an empty Items list and CaptionIsMenu false.
    /// </summary>
    public class MenuBlock
    {
        public string Name;
        public bool Visible;
        public ArrayList Items;
        public string IFrameSource; //frame source
        public bool CaptionIsMenu;

        public MenuBlock(string name)
        {
            Name = name;
            Items = new ArrayList();
            Visible = true;
            CaptionIsMenu = false;
        }

        public MenuBlock(string name, string iFrameSrc)
        {
            Name = name;
            Items = new ArrayList();
            Visible = true;
            IFrameSource = iFrameSrc;
            CaptionIsMenu = false;
        }

        public MenuBlock(string name, bool visible)
        {
            Name = name;
            Items = new ArrayList();
            Visible = visible;
            CaptionIsMenu = false;
        }

        /// <summary>
        /// Returns a menublock div holding a title bar, which is made of a show-hide link with a
        /// collapse image followed by the section name.
        /// </summary>
        public DivTag BlockDiv(int id)
        {

            DivTag retVal = new DivTag("", "menublock");
            DivTag bar = new DivTag("", "menublocktitle");
            // With id 3 this is javascript:sh(3, 'ml3'), which matches the anchor id ml3 set
            // below.
            string JSShowHideFunctions = string.Format("javascript:sh({0}, 'ml{0}')",id);

            //associate the image with this menu device

            bool useImage = true;
            HtmlTag an = new HtmlTag("a");
            an.AddAttribute("id", "ml"+id);
            an.AddAttribute("class", "sectionexpcol");
            an.AddAttribute("href", JSShowHideFunctions);
            if (useImage)
            {
                ImageTag iton = new ImageTag("../images/AbGrid/collapse.gif");
                an.InsertTag(iton);
            }
            else
            {
                an.SetText("4");
            }

            //provision for the plus - minus functionality
            DivTag vbar = new DivTag("sectionname" + id, "sectionname");
            vbar.SetText(Name);

            bar.InsertTag(an);

            // When CaptionIsMenu is set, the name sits inside a drop-down head whose click opens
            // ddmenulist_s plus the id, with a down-arrow image after it. Otherwise the name
            // itself carries the show-hide link's script.
            if (CaptionIsMenu)
            {
                DivTag DDMenuHead_S = new DivTag("", "ddmenuhead_s");
                DDMenuHead_S.AddAttribute("onclick", string.Format("openddmenu(this, 'ddmenulist_s{0}')", id));
                DDMenuHead_S.AddAttribute("onmouseover", "ddmh(this,'over')");
                DDMenuHead_S.AddAttribute("onmouseout", "ddmh(this,'out')");

                ImageTag ddmenuimgoff = new ImageTag("../images/ddm_downarrow.gif");
                ddmenuimgoff.AddAttribute("align", "absmiddle");
                ddmenuimgoff.AddAttribute("hspace", "1");
                ddmenuimgoff.AddAttribute("class", "ddmenuimg");

                DDMenuHead_S.InsertTag(vbar);
                DDMenuHead_S.InsertTag(ddmenuimgoff);

                bar.InsertTag(DDMenuHead_S);
            }
            else
            {
                //put the function for the click on the the name span
                vbar.AddAttribute("onclick", JSShowHideFunctions);
                bar.InsertTag(vbar);
            }


            // The bar is the only child placed in the returned div.
            retVal.InsertTag(bar);

            if (Visible == false)
            {
                HtmlTag hideScript = new HtmlTag("script");
                hideScript.AddAttribute("language", "javascript");                
                hideScript.SetText(string.Format("showhide_icon ( {0}, false, 'ml{0}');",id));
            }

            return retVal;
        }
    }
}
