<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.AbGlobalEditBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder ID="phScript" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" OnClick="btnSubTabBI_Click" />
<asp:Button ID="btnSubTabUDFs" runat="server" OnClick="btnSubTabUDFs_Click" />
<asp:HiddenField ID="hdfEmail1MandatoryFlag" runat="server" />
<asp:HiddenField ID="hdfEmail2MandatoryFlag" runat="server" />
<asp:HiddenField ID="hdfEmail3MandatoryFlag" runat="server" />
<asp:HiddenField ID="hdfWebsiteMandatoryFlag" runat="server" />
<asp:MultiView ID="mtvInfo" runat="server" ActiveViewIndex="0">
<asp:View ID="vueBasicInfo" runat="server">
<div id="div2" runat="server"></div>
<asp:Panel ID="panDetails" runat="server">
<asp:Label ID="lblNameAddr" runat="server" />
<asp:Label ID="lblMrMs" runat="server" />
<asp:Label ID="lblFirstName" runat="server" />
<asp:Label ID="lblMiddleName" runat="server" />
<asp:Label ID="lblLastName" runat="server" />
<vw:MaxCombo2 ID="mcbMrMs" runat="server" /><br />
<vw:MaxCombo2 ID="mcbFirstName" runat="server" /><br />
<vw:MaxCombo2 ID="mcbMiddleName" runat="server" /><br />
<asp:TextBox ID="txtLastName" runat="server" /><br />
<asp:Label ID="lblPosition" runat="server" />
<asp:Label ID="lblSalutation" runat="server" />
<vw:MaxCombo2 ID="mcbPosition" runat="server" /><br />
<vw:MaxCombo2 ID="mcbSalutation" runat="server" /><br />
<asp:Label ID="lblCompany" runat="server" />
<vw:MaxCombo2 ID="mcbCompany" runat="server" /><br />
<asp:Label ID="lblDept" runat="server" />
<asp:Label ID="lblDivision" runat="server" />
<vw:MaxCombo2 ID="mcbDept" runat="server" /><br />
<vw:MaxCombo2 ID="mcbDiv" runat="server" /><br />
<asp:Label ID="lblAddr1" runat="server" />
<vw:MaxCombo2 ID="mcbAddr1" runat="server" /><br />
<asp:Label ID="lblAddr2" runat="server" />
<vw:MaxCombo2 ID="mcbAddr2" runat="server" /><br />
<asp:Label ID="lblCity" runat="server" />
<vw:MaxCombo2 ID="mcbCity" runat="server" /><br />
<asp:Label ID="lblState" runat="server" />
<vw:MaxCombo2 ID="mcbState" runat="server" /><br />
<asp:Label ID="lblZip" runat="server" />
<vw:MaxCombo2 ID="mcbZip" runat="server" /><br />
<asp:Label ID="lblCountry" runat="server" />
<vw:MaxCombo2 ID="mcbCountry" runat="server" /><br />
<asp:Label ID="lblOtherInfo" runat="server" />
<asp:Label ID="lblPhone" runat="server" />
<vw:MaxCombo2 ID="mcbPhoneName_1" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneNo_1" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneExt_1" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneName_2" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneNo_2" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneExt_2" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneName_3" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneNo_3" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneExt_3" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneName_4" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneNo_4" runat="server" /><br />
<vw:MaxCombo2 ID="mcbPhoneExt_4" runat="server" /><br />
<asp:Label ID="lblEmailWeb" runat="server" />
<vw:MaxCombo2 ID="mcbEmailName_1" runat="server" /><br />
<vw:MaxCombo2 ID="mcbEmail_1" runat="server" /><br />
<vw:MaxCombo2 ID="mcbEmailName_2" runat="server" /><br />
<vw:MaxCombo2 ID="mcbEmail_2" runat="server" /><br />
<vw:MaxCombo2 ID="mcbEmailName_3" runat="server" /><br />
<vw:MaxCombo2 ID="mcbEmail_3" runat="server" /><br />
<asp:Label ID="lblWeb" runat="server" />
<vw:MaxCombo2 ID="mcbWebsite" runat="server" /><br />
<asp:Label ID="lblDetails" runat="server" />
<asp:Label ID="lblDoNot" runat="server" />
<asp:TextBox ID="txtDoNot" runat="server" /><br />
<asp:Button ID="btnPickupDoNot" runat="server" OnClick="btnPickupItem_Click" /><br />
<asp:Label ID="lblCategory" runat="server" />
<asp:TextBox ID="txtCategory" runat="server" /><br />
<asp:Button ID="btnPickupCategory" runat="server" OnClick="btnPickupItem_Click" /><br />
<asp:Panel ID="panTerritory" runat="server">
<asp:Label ID="lblTerritory" runat="server" />
<asp:DropDownList ID="ddlTerritory" runat="server" />
<asp:Label ID="lblStatus" runat="server" />
<asp:DropDownList ID="ddlTerritoryStatus" runat="server" />
</asp:Panel>
<asp:Label ID="lblAccountMgr" runat="server" />
<asp:DropDownList ID="ddlAccountMgr" runat="server" /><br />
<asp:Label ID="lblFullAccess" runat="server" />
<input type="hidden" id="hidFullAccessStr" runat="server" /><br />
<input type="hidden" id="hidFullAccess" runat="server" /><br />
<asp:TextBox ID="txtFullAccess" runat="server" /><br />
<asp:Button ID="btnFullAccess" runat="server" /><br />
<asp:DropDownList ID="ddlFullAccess" runat="server" /><br />
<asp:Label ID="lblReadAccess" runat="server" />
<input type="hidden" id="hidReadAccessStr" runat="server" /><br />
<input type="hidden" id="hidReadAccess" runat="server" /><br />
<asp:TextBox ID="txtReadAccess" runat="server" /><br />
<asp:Button ID="btnReadAccess" runat="server" /><br />
<asp:DropDownList ID="ddlReadAccess" runat="server" /><br />
<asp:Label ID="lblPartner" runat="server" />
<input type="hidden" id="SelectedPartnerKey" runat="server" /><br />
<asp:DropDownList ID="ddlPartner" runat="server" /><br />
<asp:Button ID="btnPickupPartner" runat="server" OnClick="btnPickupItem_Click" /><br />
<asp:Label ID="lblSalesLead" runat="server" />
<asp:DropDownList ID="ddlSalesLead" runat="server" /><br />
<asp:Label ID="lblLeadStatus" runat="server" />
<asp:DropDownList ID="ddlLeadStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLeadStatus_SelectedIndexChanged" /><br />
<asp:Panel ID="panMxEx" runat="server">
<asp:Label ID="lblMxEx" runat="server" />
<asp:TextBox ID="txtMxEx" runat="server" />
<asp:Button ID="btnPickupMxEx" runat="server" OnClick="btnPickupItem_Click" />
</asp:Panel>
</asp:Panel>
</asp:View>
<asp:View ID="vueUdf" runat="server">
<asp:CheckBox ID="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
<asp:Table ID="tblUdfContent" runat="server"><asp:TableRow ID="ContentRow" runat="server"><asp:TableCell ID="cellTreeView" runat="server"><asp:TreeView ID="tvwUdfs" runat="server" /></asp:TableCell><asp:TableCell ID="cellUdf" runat="server"><asp:Table ID="tblUdfTreeView" runat="server" /><asp:Table ID="tblUdfContent2" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
</asp:View>
</asp:MultiView>
