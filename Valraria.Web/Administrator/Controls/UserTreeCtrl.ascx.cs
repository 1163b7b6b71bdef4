/*
 * Shows users grouped under department nodes in a two-level tree, with checkboxes only on user
 * nodes. Each node value carries a type prefix, "D|" plus the department name or "U|" plus the
 * user key, and the public methods strip the two-character prefix when they hand keys out.
 * BindData rebuilds the whole tree from a DataView and can carry over check and collapse state
 * saved from the old tree by value path. AddUser and RemoveUser edit the tree in place.
 */
#region Using Directives

	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Specialized;

#endregion 

public class Controls_UserTreeCtrl : System.Web.UI.UserControl
{
	protected TreeView tvwUsers;

	#region Properties
	
	protected System.Web.Profile.DefaultProfile Profile
	{
		get 
		{
			return (System.Web.Profile.DefaultProfile)this.Context.Profile;
		}
	}

	protected ASP.global_asax ApplicationInstance
	{
		get 
		{
			return (ASP.global_asax)this.Context.ApplicationInstance;
		}
	}	
	
	#endregion
	
	public event TreeNodeEventHandler UserNodeClicked;

	public bool Enabled
	{
		get 
		{
			return this.tvwUsers.Enabled;
		}
		set 
		{
			this.tvwUsers.Enabled = value;
		}
	}

	protected void Page_Load(object sender, System.EventArgs e)
	{
	}

	public void tvwUsers_SelectedNodeChanged(object sender, EventArgs e)
	{
		if(tvwUsers.SelectedNode == null)
			return;
		
		// The first character of the value tells a department node from a user node.
		string nodeType = tvwUsers.SelectedNode.Value.Substring(0,1);
		// Substring(2) drops the "U|" prefix, so "U|42" reaches handlers as "42".
		TreeNode nd = new TreeNode(tvwUsers.SelectedNode.Text, tvwUsers.SelectedNode.Value.Substring(2));
		
		// Clearing the selection lets a later click on the same node count as a change again.
		tvwUsers.SelectedNode.Selected = false;
		
		// Department nodes raise nothing, and neither does any click when no handler is attached.
		if(nodeType.ToUpper() == "D" || this.UserNodeClicked == null)
			return; 
		
		this.UserNodeClicked(this, new TreeNodeEventArgs(nd));
	}
	
	/// <returns>A list the user keys (without type keys e.g U|) 
	/// of the selected users</returns>
	public StringCollection GetCheckedUsers()
	{
		StringCollection selectedUsers = new StringCollection();
		
		// Only two levels are walked: roots are departments and their children are users.
		foreach(TreeNode nd in tvwUsers.Nodes)
		{
			foreach(TreeNode nod in nd.ChildNodes)
			{
				if(nod.Checked == true)
				{
					selectedUsers.Add(nod.Value.Substring(2));
				}
			}
		}
		
		return selectedUsers;
	}
	
	public void SelectAll()
	{
		foreach(TreeNode nd in tvwUsers.Nodes)
		{
			foreach(TreeNode nod in nd.ChildNodes)
			{
				nod.Checked = true;
			}
		}
	}
	
	public void ClearAll()
	{
		foreach(TreeNode nd in tvwUsers.Nodes)
		{
			foreach(TreeNode nod in nd.ChildNodes)
			{
				nod.Checked = false;
			}
		}
	}
	
	public void AddUser(string deptName, string userKey, string userName)
	{
		// Look at all the department nodes to see if
		// the dept of this user exists
		TreeNode deptNode = null;
		
		foreach(TreeNode nod in tvwUsers.Nodes)
		{
			// Departments match case-insensitively, so "sales" joins an existing "Sales" node.
			if(("D|" + deptName).ToUpper() == nod.Value.ToUpper())
			{
				// Found it
				deptNode = nod;
				break;
			}
		}
		
		if (deptNode == null)
		{
			// Didn't find it so add
			deptNode = new TreeNode();
			deptNode.Text = deptName;
			deptNode.Value = "D|" + deptName;
			deptNode.ShowCheckBox = false;
            deptNode.Expanded = true;
			tvwUsers.Nodes.Add(deptNode);
		}		
		
		// Now dept exists so add user under that node
		TreeNode userNode = new TreeNode(userName, "U|" + userKey);
		userNode.ShowCheckBox = true;
		deptNode.ChildNodes.Add(userNode);		
	}
	
	public void RemoveUser(string userKey)
	{
		// Look for this user under the department nodes
		for(int deptIndex = tvwUsers.Nodes.Count - 1; deptIndex >= 0; deptIndex--)
		{
			TreeNode nd = tvwUsers.Nodes[deptIndex];
			for(int userIndex = nd.ChildNodes.Count - 1; userIndex >= 0; userIndex--)
			{
				TreeNode nod = nd.ChildNodes[userIndex];
				if("U|" + userKey == nod.Value)
				{
					// Found the user node
					// so remove it
					nd.ChildNodes.Remove(nod);
				}
			}
			// Any department left with no users is dropped, including one that was already empty.
			if(nd.ChildNodes.Count == 0)
			{
				// No more user nodes under this dept so remove it also
				tvwUsers.Nodes.Remove(nd);
			}
		}
	}
	
	public void BindData(DataView usersView)
	{
		BindData(usersView, true);
	}
	
	public void BindData(DataView usersView, bool restoreCheckState)
	{
		NameValueCollection checkedNodes, collapsedNodes;
		
		if(restoreCheckState)
		{
			// Get the currently checked nodes:
			SaveTreeViewState(out checkedNodes, out collapsedNodes);
		}
		else
		{
			checkedNodes = new NameValueCollection();
			collapsedNodes = new NameValueCollection();
		}
		
		// Remove old items:
		this.tvwUsers.Nodes.Clear();
		
		// A null view leaves the tree empty.
		if(usersView == null)
			return;

		// Add the new items:
		string deptName = "";	
		TreeNode deptNode = null;
		bool hadBlankDeptItems = false;
		
		for(int i = 0; i < usersView.Count; i++)
		{
			// A new department node starts whenever the department differs from the previous
			// row's, ignoring case. The rows must therefore be sorted by department, or one
			// department will appear as several nodes.
			if(deptNode == null || deptName.ToUpper() != usersView[i]["Department"].ToString().ToUpper())
			{
				deptName = usersView[i]["Department"].ToString();
				
				if(deptName != "")
				{
					deptNode = new TreeNode();
					deptNode.Text = deptName;
					deptNode.Value = "D|" + deptName;
					deptNode.ShowCheckBox = false;
				
					this.tvwUsers.Nodes.Add(deptNode);
				}
				else if(hadBlankDeptItems == false)
				{
					deptName = "Others";
					deptNode = new TreeNode();
					deptNode.Text = deptName;
					deptNode.Value = "D|" + deptName;
					deptNode.ShowCheckBox = false;			
					
					hadBlankDeptItems = true;			
					
					this.tvwUsers.Nodes.Add(deptNode);
				}
				
				// This runs after the node has been added, so for a root node ValuePath equals its
				// value, for example "D|Sales".
				if(collapsedNodes[deptNode.ValuePath] == deptNode.Value)
					deptNode.Expanded = false;
				else
					deptNode.Expanded = true;
			}						
			
			TreeNode userNode = 
				new TreeNode(usersView[i]["DisplayName"].ToString(), "U|" + usersView[i]["UserKey"].ToString());
			userNode.ShowCheckBox = true;	
			
			deptNode.ChildNodes.Add(userNode);		
			
			// After the node is added, its path is, for example, "D|Sales/U|42". The check is
			// restored only when the same user sits under the same department as before.
			if(checkedNodes[userNode.ValuePath] == userNode.Value)
				userNode.Checked = true;
			else 
				userNode.Checked = false;
		}
	}
	
	#region Storing UI State
	
    /// <summary>
    /// Both collections are keyed by ValuePath, so the saved state can be matched against the
    /// rebuilt nodes.
    /// </summary>
    private void SaveTreeViewState(out NameValueCollection checkedNodes, out NameValueCollection collapsedNodes)
    {
		checkedNodes = new NameValueCollection();
		collapsedNodes = new NameValueCollection();

        foreach(TreeNode dept in this.tvwUsers.Nodes)
        {
			// Remember expanded/collapsed state for department node:
			if(dept.Expanded == false)
				collapsedNodes.Add(dept.ValuePath, dept.Value);
        
			foreach (TreeNode user in dept.ChildNodes)
			{
				if (user.Checked)
					checkedNodes.Add(user.ValuePath, user.Value );
			}
		}
    }
    	
	/// <summary>
	/// This recurses to any depth and sets every node whose value matches the key.
	/// </summary>
	private void UpdateUserCheckState(TreeNodeCollection nodes, string userKey, bool checkState)
	{
		foreach(TreeNode nd in nodes)
		{
			if(nd.Value == "U|" + userKey )
				nd.Checked = checkState;
				
			this.UpdateUserCheckState(nd.ChildNodes, userKey, checkState );
		}
	}

	public void SetUserCheckedState(string userKey, bool checkedState)
	{
		this.UpdateUserCheckState(this.tvwUsers.Nodes, userKey, checkedState);
	}	
	
	#endregion                      

}
