/*
 * Names a user and a group as plain strings, with no base class.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;


    public class GroupMember
    {
        public string GroupId;
        public string UserName;
        public string User;
        public string Group;
    }
