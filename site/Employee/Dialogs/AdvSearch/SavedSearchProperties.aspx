<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SavedSearchProperties" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head id="head" runat="server"><title id="pageTitle" runat="server">Saved Search Properties</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidDispWarningMsg" runat="server" />
<asp:Label ID="DetailsGroupLabel" runat="server" />
<asp:Label ID="NameLabel" runat="server" />
<asp:TextBox ID="NameTextbox" runat="server" />
<asp:Label ID="DescriptionLabel1" runat="server" />
<asp:TextBox ID="DescriptionTextbox" runat="server" TextMode="MultiLine" />
<asp:Label ID="FullAccessLabel1" runat="server" />
<asp:DropDownList ID="FullAccessDropDownList" runat="server" />
<asp:Label ID="ReadAccessLabel1" runat="server" />
<asp:DropDownList ID="ReadAccessDropDownList" runat="server" />
<asp:Label ID="lblColSetupSectName" runat="server" />
<asp:Label ID="lblColSetupTitle" runat="server" />
<asp:DropDownList ID="ddlColSetups" runat="server" OnSelectedIndexChanged="ddlColSetups_SelectedIndexChanged" AutoPostBack="true" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
