/*
 * Turns an XML layout description into a tree of objects: a forms element holds form elements, and
 * each form holds optional parameters plus column elements. Columns hold blocks, and blocks hold
 * fields. Each class's Load sets its expected element name, checks the node against it, copies
 * attributes through the shared SetAttribute helpers, then creates one child object per child node
 * and recurses. A node whose name differs from the expected one, ignoring case, makes Load throw,
 * which aborts loading of the whole tree.
 */
using System;
using System.Xml;

namespace Valraria.Employee
{
    public class AutoBase
    {
        protected string NodeName = "";

        protected void NodeCheck(XmlNode node)
        {
            if (node.Name.ToLower() != NodeName.ToLower())
                throw new Exception(string.Format("AutoXXX::Load: '{0}' node expected.", NodeName));
        }

        /// <summary>
        /// A missing attribute makes _setAttribute throw NullReferenceException, which is swallowed
        /// here, so the field keeps whatever value it already had, such as a constructor default.
        /// </summary>
        protected void SetAttribute(ref string Attribute, XmlNode node, string AttributeKey)
        {
            try
            {
                Attribute = _setAttribute(node, AttributeKey);
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// Only a missing attribute is ignored; a present but non-numeric value makes int.Parse
        /// throw FormatException to the caller.
        /// </summary>
        protected void SetAttribute(ref int Attribute, XmlNode node, string AttributeKey)
        {
            try
            {
                Attribute = int.Parse(_setAttribute(node, AttributeKey));
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "true" or "false" in any letter case; values such as "1"
        /// or "yes" throw FormatException to the caller.
        /// </summary>
        protected void SetAttribute(ref bool Attribute, XmlNode node, string AttributeKey)
        {
            try
            {
                Attribute = Convert.ToBoolean(_setAttribute(node, AttributeKey));
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// The key is lowercased before lookup, and XML attribute names are case-sensitive, so
        /// width="5" is found but Width="5" is treated as missing.
        /// </summary>
        private string _setAttribute(XmlNode node, string key)
        {
            if (node.Attributes[key.ToLower()] == null)
                throw new NullReferenceException();

            return node.Attributes[key.ToLower()].Value;
        }
    }

    public class AutoForms: AutoBase
    {
        public AutoForm[] Forms;

        public void Load(XmlNode node)
        {
            NodeName = "forms";
            NodeCheck(node);

            // The array is sized by every child node, so each child, including any comment or text
            // node the document keeps, must be a form element or NodeCheck throws.
            Forms = new AutoForm[node.ChildNodes.Count];
            int count = 0;

            foreach (XmlNode n in node.ChildNodes)
            {
                Forms[count] = new AutoForm();
                Forms[count++].Load(n);
            }
        }
    }

    public class AutoForm: AutoBase
    {
        public string Title;
        public string ObjectType;
        public string[] Parameters;
        public AutoColumn[] Columns;

        public void Load(XmlNode node)
        {
            NodeName = "form";
            NodeCheck(node);
            SetAttribute(ref Title, node, "title");
            SetAttribute(ref this.ObjectType, node, "objecttype");

            // Sizes for every child that is not a parameters element.
            int columnCount = 0;
            foreach(XmlNode c in node.ChildNodes)
                if (c.Name.ToLower() != "parameters") columnCount++;
            Columns = new AutoColumn[columnCount];
            int count = 0;

            // Example: children parameters, column, column give columnCount 2 and fill Columns[0]
            // and Columns[1]. With several parameters elements the last one's list is kept, and
            // with none Parameters stays null.
            foreach(XmlNode n in node.ChildNodes)
            {
                if (n.Name.ToLower() == "parameters")
                {
                    Parameters = new string[n.ChildNodes.Count];
                    int i = 0;
                    foreach(XmlNode k in n.ChildNodes)
                    {
                        // Takes each child's InnerText, which is the text for text nodes and the
                        // contained text for element nodes.
                        Parameters[i++] = k.InnerText;
                    }
                    continue;
                }

                Columns[count] = new AutoColumn();
                Columns[count++].Load(n);
            }
        }
    }

    public class AutoColumn: AutoBase
    {
        public AutoBlock[] Blocks;

        public void Load(XmlNode node)
        {
            NodeName = "column";
            NodeCheck(node);

            Blocks = new AutoBlock[node.ChildNodes.Count];
            int count = 0;

            foreach(XmlNode n in node.ChildNodes)
            {
                Blocks[count] = new AutoBlock();
                Blocks[count++].Load(n);
            }
        }
    }

    public class AutoBlock: AutoBase
    {
        public AutoField[] Fields;
        public bool Dynamic;
        public string DynamicId;
        public string Title;

        public AutoBlock()
        {
            Dynamic = false;
        }

        public void Load(XmlNode node)
        {
            NodeName = "block";
            NodeCheck(node);
            SetAttribute(ref Dynamic, node, "dynamic");

            // A dynamic block reads only its id and stops, leaving Title and Fields null.
            if (Dynamic)
            {
                SetAttribute(ref DynamicId, node, "id");
                return;
            }

            SetAttribute(ref Title, node, "title");
            Fields = new AutoField[node.ChildNodes.Count];

            int count = 0;
            foreach(XmlNode n in node.ChildNodes)
            {
                Fields[count] = new AutoField();
                Fields[count++].Load(n);
            }
        }
    }

    public class AutoField: AutoBase
    {
        public string Id;
        public string Label;
        public string Type;
        public int Width;
        public int RowCount;
        public string LabelPosition;
        public bool EndOfRow;

        /// <summary>
        /// These defaults apply whenever the matching attribute is absent. For example, a field
        /// with only id="x" stays a 10-wide, one-row textbox that has its label on the left and
        /// ends the row.
        /// </summary>
        public AutoField()
        {
            Width = 10;
            RowCount = 1;
            EndOfRow = true;
            Type = "textbox";
            LabelPosition = "left";
        }

        public void Load(XmlNode node)
        {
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
    }
}
