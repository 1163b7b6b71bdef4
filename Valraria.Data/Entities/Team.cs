/*
 * Team records: Team holds a numeric id, name and type; SalesTeam and MarketingTeam add nothing;
 * TeamMember ties a user to a team by strings, with a right and role.
 */
using System;

namespace Valraria.Data
{
	using System.Xml.Serialization;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI;

	    [Serializable]  //so that webservices can use it

	    public partial class Team : MxAbObject
	    {
	        public int TeamId;
	        /// <summary>
	        /// Set on construction, so a new Team's Name is never null.
	        /// </summary>
	        public MxString Name= new MxString();
	        public int Type;
	    }

	    public class SalesTeam : Team
	    {
	    }

	    public partial class TeamMember : MxAbObject
	    {
	        public TeamMemberRights MemberRight;
	        public TeamMemberRoles MemberRole;
	        public string UserName;
	        public string User;
	        public string Team;
	    }

	    public class MarketingTeam : Team
	    {
	    }
}
