<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Territory.TerritoryProperties" %>
<!DOCTYPE html>
<html>
<head runat="server"><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
function callValueSetDlg(key, ownerType, askThere) { window.open('../AdvSearch/SelectFieldsDlg.aspx?ownertype=' + ownerType, 'valueset', 'width=600,height=500,resizable=yes'); return false; }
function callValueSetChangeDlg(ownerType) { return false; }
function setListBoxIndex(i) { var l = document.getElementById('SearchInputList'); if (l && i >= 0 && i < l.options.length) l.selectedIndex = i; }
function enableButtons() { }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidOwnerType" runat="server" />
<h3><%# interfaceStringDetails %></h3>
<p><%# interfaceStringNames %> <asp:TextBox ID="txtTerritoryName" runat="server" /></p>
<p><%# interfaceStringDescription %> <asp:TextBox ID="txtTerritoryDescription" runat="server" TextMode="MultiLine" /></p>
<p><%# interfaceStringAcctMgr %> <asp:DropDownList ID="cbTerritoryAccountManager" runat="server" /></p>
<h4><%# interfaceStringMatchFld %></h4>
<asp:ListBox ID="SearchInputList" runat="server" Rows="6" />
<script type="text/javascript">var theList = document.getElementById('SearchInputList');</script>
<p><asp:Button ID="ActionAdd" runat="server" /> <asp:Button ID="ActionChange" runat="server" />
   <asp:Button ID="ActionRemove" runat="server" /> <asp:Button ID="ActionExpression" runat="server" /></p>
<p><%# interfaceStringSearchCondition %> <asp:RadioButtonList ID="SearchConditions" runat="server" /></p>
<p><asp:Label ID="ErrorMessage" runat="server" ForeColor="Red" /></p>
<p><asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" /></p>
</form>
</body>
</html>
