/*
 * Models company library items as a base CompanyLibInfo with folder and document subclasses. The
 * XmlInclude attributes let XmlSerializer read and write either subclass where a CompanyLibInfo is
 * declared, marking the concrete type with xsi:type. Documents add owner, creator, category,
 * description, document type, creation and access dates and size; folders add nothing to the base.
 */
using System;

using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;

[XmlInclude(typeof(CompanyLibFolderInfo))]
[XmlInclude(typeof(CompanyLibDocInfo))]
[Serializable]

public class CompanyLibInfo : MxAbObject
    {
        public LibraryDataType m_DataType;
        public int EntityType_CompanyLibFolder;   
        public int CompanyRecord_Type;
        public string ParentFolder;
        public LibraryDataType DataType;
        public MxString Name = new MxString();
    }

public class CompanyLibFolderInfo : CompanyLibInfo
    {
    }

public class CompanyLibDocInfo : CompanyLibInfo
    {
        public MxString Owner = new MxString();
        public MxString Creator = new MxString();
        public MxString Category = new MxString();
        public MxString Description = new MxString();        
        public MxString OleDocType = new MxString();
        public MxDateTime CreationDate = new MxDateTime();
        public MxDateTime LastAccessDate = new MxDateTime();
        public MxInteger Size = new MxInteger();
    }
