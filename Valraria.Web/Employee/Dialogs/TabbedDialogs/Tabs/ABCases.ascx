<%@ Control Language="cs" AutoEventWireup="true" EnableViewState="True" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABCases" %>
<%@ Register TagPrefix="MWD2" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<%@ Import Namespace="Valraria.Web.UI" %>

<valraria:jsinclude runat="server" file="prototype.js" />
<valraria:jsinclude runat="server" file="MaxScript.ascx.js" />
<valraria:jsinclude runat="server" file="DropDownSelectionTracker.ascx.js" />
<script type="text/javascript">
	function PassKeyThenRefreshCase(newKey)
	{
		var gridKeyHidden = $('<%= casesDialogGrid.CurrentKeyHiddenField %>');
		gridKeyHidden.value = newKey;
		sync();
	}

	var cascDropdown = new Form.Element.Observer('ABCasesStatusFilter', 0.5, function() { cascSelectionChanged();});
    var cascTracker = new DropDownSelectionTracker('ABCasesStatusFilter');
    
    function cascSelectionChanged( ) 
    {
   	    if ( cascTracker.HasSelectionChanged() )
  	    {
            sync();
        }
    }
       
    function getSelectedHiddenField(checkBoxId)
    {
        var checkBox = $(checkBoxId);
        var listTable = $(checkBoxId.replace("_0", ""));
        var siblings = listTable.getElementsBySelector("td");
        var valueHidden = null;
        
        if (siblings)
        {
            for(var i = 0; i < siblings.length; i++)
            {
                if (siblings[i] != checkBox)
                {                    
                    var element = siblings[i];
                    var cells = element.getElementsByTagName("td");
                    for (var j = 0; j < cells.length - 1; j++)
                    {
                        var label = cells[j+1].getElementsByTagName("label");
                        if (label.length >0 && label[0].getAttribute("for") == "GroupByOption_Value")
                        {
                            valueHidden = cells[j].getElementsByTagName("input");
                            return valueHidden[0];
                        }
                    }
                }
            }
        }
    }
</script>

<% String ABCFilter = (String) Session["ABCFilter"]; %>
<% if (ABCFilter == String.Empty || ABCFilter != "MYCASES") { %>
    <div id="ABCases_AllCases_PopUpMenu">
        <div id="AssignCase" class="menuItem" onClick="groupAssign(); return false;">Assign cases...</div>
        <div id="SetCaseStatus" class="menuItem" onClick="groupSetStatus(); return false;">Set all cases to same status...</div>
    </div>
<% } %>

<style type="">
@import "GridLayout.aspx.css.ashx?workflowName=<%= TabDialog.CurrentUser.Workflow.DirectoryName %>";

.saveInformationForSortingAndMode {
	width: 170px;
	height: 15px;
	padding-top: 3px;
	padding-left: 5px;
	padding-right: 3px;
	padding-bottom: 3px;
	overflow: scroll;
}

.MaxUserFooterGroupName a:hover
{
background-color: #88aee0;
}
.MaxUserFooterGroupName a:visited
{	
	color: #0000ff;
}
</style>

<script type="">
var cs_isUpdating = false;
</script>

<asp:Panel id="panelView" style="vertical-align: top; text-align: top;" runat="server">
    <mwd2:maxgrid2 id="casesDialogGrid" runat="server" style="height: 100%;" />
</asp:Panel>

<asp:Panel id="panelEdit" runat="server"></asp:Panel>

<asp:placeholder id="ActiveXHolder" runat="server"></asp:placeholder>

<div id="PopUpMenu" style="display: none; z-index: 1500">
	<div id="MenuAssign" class="menuItem" onclick="groupAssign(); return false;">Assign cases...</div>
	<div id="MenuSetStatus" class="menuItem" onclick="groupSetStatus(); return false;">Set cases to same status...</div>
</div>	

<script type="text/javascript" src="prototype.js"></script>
<script type="text/javascript" src="MenuSelection.js"></script>

<% Valraria.Administrator.StrResourceMgr strResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"]; %>
<script type="text/javascript">
	function deleteCurrentRows()
	{
		if (IsRunningRsRequestUpdate())
		{
			syncThenCommand('deleteCurrentRows()');
		}
		else if (AreAnyRowsSelected())
		{
			if (confirm('<%= strResMgr.GetJsString( "MSG_CONFIRM_DEL_SEL_CASE" ) %>'))
			{
				deleteSelectedRows();		
			}
		}
		else
		{
			alert('<%= strResMgr.GetJsString( "MSG_SEL_CASE_TO_DEL" ) %>');
		}
	}
</script>
