/*
 * Team holds an id, an MxString name and an int type, and SalesTeam and MarketingTeam are empty
 * subclasses that XmlSerializer accepts through XmlInclude. TeamMember links a user to a team by
 * strings, with a role and a right.
 */
using System;

using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Valraria.Data;

    [XmlInclude(typeof(MarketingTeam))]
    [XmlInclude(typeof(SalesTeam))]
    [Serializable]  //so that webservices can use it

    public class Team : MxAbObject
    {
        public int TeamId;
        public MxString Name= new MxString();
        public int Type;
    }

    public class SalesTeam : Team
    {
    }

    public class TeamMember : MxAbObject
    {
        /// <summary>
        /// MemberRight starts as Edit and MemberRole as Member, since both are 0 until set.
        /// </summary>
        public TeamMemberRights MemberRight;
        public TeamMemberRoles MemberRole;
        public string UserName;
        public string User;
        public string Team;
    }

    public class MarketingTeam : Team
    {
    }
