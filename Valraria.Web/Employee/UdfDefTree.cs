/*
 * Builds a tree of folders and items from user-defined field definitions, placing each definition
 * under the folder named by its backslash-separated Folder path. UdfDefNode holds the text, parent
 * link, tag and hidden flag shared by UdfDefFolder, which keeps an ordered child list, and
 * UdfDefItem, which wraps one definition. Load sorts the definitions with UDFComparer, can nest
 * them under a named folder, and walks or creates one folder per path segment, matching names
 * without regard to case. The tree's own root is unnamed, and only its children are exposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Valraria;
using Valraria.Administrator;
using Valraria.Data;
using System.Collections.ObjectModel;

namespace Valraria.Employee
{

    public abstract class UdfDefNode
    {
        protected string m_Text;
        private UdfDefNode m_Parent;
        private Object m_Tag;
        private bool m_IsHidden;

        #region Constructors
        public UdfDefNode()
        {
            m_Parent = null;
            m_IsHidden = false;
        }
        #endregion

        #region Properties
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public abstract bool IsFolder { get; }

        public UdfDefNode Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        public Object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// Counts ancestors and subtracts one, so the unnamed root is -1 and its direct children
        /// are 0. For example, an item in folder A under the root walks A, then the root, then
        /// stops, giving 2 - 1 = 1.
        /// </summary>
        public int Level
        {
            get
            {
                UdfDefNode node = m_Parent;
                int level = 0;
                while (node != null)
                {
                    node = node.Parent;
                    level++;
                }

                return level - 1;
            }
        }

        public bool IsHidden
        {
            get { return m_IsHidden; }
            set { m_IsHidden = value; }
        }
        #endregion
    }

    public class UdfDefFolder : UdfDefNode
    {
        private List<UdfDefNode> m_NodeList;

        /// <summary>
        /// The private constructor only creates the child list; callers use the named form.
        /// </summary>
        private UdfDefFolder() { m_NodeList = new List<UdfDefNode>(); }
        public UdfDefFolder(string name) : this() { this.m_Text = name; }

        public override bool IsFolder { get { return true; } }

        public ReadOnlyCollection<UdfDefNode> Nodes
        {
            get { return m_NodeList.AsReadOnly(); }
        }

        public void Add(UdfDefItem udfDefItem)
        {
            this.m_NodeList.Add(udfDefItem);
            udfDefItem.Parent = this;
            // One item in an inactive folder hides its folder, and later items never clear the
            // flag. Adding a subfolder does not touch it.
            if (udfDefItem.UdfDef.InInactiveFolder)
            {
                IsHidden = true;
            }
        }

        public void Add(UdfDefFolder udfDefFolder)
        {
            this.m_NodeList.Add(udfDefFolder);
            udfDefFolder.Parent = this;
        }
    }

    public class UdfDefItem : UdfDefNode
    {
        private UdfDefinition m_UdfDef;

        #region CTor
        public UdfDefItem(UdfDefinition udfDef)
        {
            m_UdfDef = udfDef;
            // An item starts hidden when its definition is inactive.
            IsHidden = m_UdfDef.Inactive;
        }
        #endregion

        #region Properties
        public override bool IsFolder
        {
            get { return false; }
        }

        public UdfDefinition UdfDef
        {
            get { return m_UdfDef; }
        } 
        #endregion
    }

    public class UdfDefTree
    {
        private UdfDefFolder m_RootFolder;
        private char m_Seperator;

        #region Constructors
        public UdfDefTree()
        {
            m_RootFolder = new UdfDefFolder("");
            // Backslash is the default separator; set PathSeperator before Load for other paths.
            m_Seperator = '\\';
        }
        #endregion

        #region Properties
        public ReadOnlyCollection<UdfDefNode> Nodes
        {
            get { return m_RootFolder.Nodes; }
        }

        public char PathSeperator
        {
            get { return m_Seperator; }
            set { m_Seperator = value; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Each call adds to the existing tree and clears nothing. With a rootName, a new folder of
        /// that name is added under the root on every call, and all definitions go beneath it;
        /// otherwise they go directly under the root. Items and new folders appear in the
        /// comparer's sorted order.
        /// </summary>
        public void Load(UdfDefinitionList udfDefList, string rootName)
        {
            //---------------------------------------
            // 1st. Sort the list of UdfDefinition.
            //---------------------------------------
            ArrayList sortList = new ArrayList(udfDefList);
            sortList.Sort(new Comparers.UDFComparer());

            UdfDefFolder rootFolder = m_RootFolder;
            
            if (!string.IsNullOrEmpty(rootName))
            {
                rootFolder = new UdfDefFolder(rootName);
                m_RootFolder.Add(rootFolder);
            }

            foreach (UdfDefinition udfDef in sortList)
            {
                UdfDefFolder folderNode = GetFolderNode(udfDef.Folder, rootFolder);
                folderNode.Add(new UdfDefItem(udfDef));
            }

        }

        private UdfDefFolder GetFolderNode(string fullFolderPath, UdfDefFolder parentFolder)
        {
            // A null or empty path places the item directly in the starting folder.
            if (string.IsNullOrEmpty(fullFolderPath))
            {
                return parentFolder;
            } 

            // We try to decompose the full folder path into the hierarchical form.
            // For example: \MaxData\MU  --> \MaxData
            //                           --> \MU

            //---------------------------------------------------------------
            // Presume that the full path is of hierarchical format, fullFolderPath
            // should not be '\unfiled folders\Mystery'.
            //---------------------------------------------------------------
            string  upfrontHie = fullFolderPath;
            // RemoveEmptyEntries drops the empty pieces left by leading, trailing or doubled
            // separators, so "\A\B", "A\B\" and "A\\B" all give A then B. A path made only of
            // separators stays in the starting folder.
            string[] splitedFolders = upfrontHie.Split(new char[] { m_Seperator }, StringSplitOptions.RemoveEmptyEntries);
            UdfDefFolder folder = parentFolder;

            for (int i = 0; i < splitedFolders.Length; i++)
            {
                folder = GetFolderNode(folder, splitedFolders[i]);
            }

            return folder;
        }

        private UdfDefFolder GetFolderNode(UdfDefFolder parentFolderNode, string folderName)
        {
            UdfDefFolder resultFolder = null;
            foreach (UdfDefNode node in parentFolderNode.Nodes)
            {
                // Matching ignores case and takes the first folder child, so "maxdata" and
                // "MaxData" share one folder under the first spelling seen. An item with the same
                // text is never matched, because only folders are compared.
                if (node.IsFolder && string.Compare(node.Text, folderName, true) == 0)
                {
                    resultFolder = (UdfDefFolder)node;
                    break;
                }
            }

            if (resultFolder == null)
            {
                resultFolder = new UdfDefFolder(folderName);
                parentFolderNode.Add(resultFolder);
            }

            return resultFolder;
        }
        #endregion Methods
    }
}
