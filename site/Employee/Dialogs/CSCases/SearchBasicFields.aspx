<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.CSCases.SearchBasicFields" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Search cases</title><script type="text/javascript" src="../Dialogs.js"></script><script type="text/javascript" src="CSCases.js"></script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="UdfNewValue" runat="server" />
<asp:Label ID="CaseDescriptionGroupLabel" runat="server" />
<asp:Label ID="SubjectLabel" runat="server" />
<asp:TextBox ID="SubjectTextbox" runat="server" />
<asp:Label ID="ProductsLabel" runat="server" />
<asp:TextBox ID="ProductsTextbox" runat="server" />
<asp:Button ID="ProductsButton" runat="server" />
<asp:Label ID="CategoriesLabel" runat="server" />
<asp:TextBox ID="CategoriesTextbox" runat="server" />
<asp:Button ID="CategoriesButton" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<asp:TextBox ID="DescriptionTextbox" runat="server" TextMode="MultiLine" />
<asp:Label ID="CaseDetailsGroupLabel" runat="server" />
<asp:Label ID="CaseNumberLabel" runat="server" />
<asp:TextBox ID="CaseNumberTextbox" runat="server" />
<asp:Label ID="DeadlineLabel" runat="server" />
<vw:MaxDatePicker ID="DeadlineTextbox" runat="server" />
<asp:Label ID="CompanyLabel" runat="server" />
<asp:TextBox ID="CompanyTextbox" runat="server" />
<asp:Label ID="CreationDateLabel" runat="server" />
<vw:MaxDatePicker ID="CreationDateTextbox" runat="server" />
<asp:Label ID="ContactNameLabel" runat="server" />
<asp:TextBox ID="ContactNameTextbox" runat="server" />
<asp:Label ID="StatusLabel" runat="server" />
<asp:DropDownList ID="StatusDropdownlist" runat="server" />
<asp:Label ID="CaseQueueLabel" runat="server" />
<asp:DropDownList ID="CaseQueueDropdownlist" runat="server" />
<asp:Label ID="CaseOwnerLabel" runat="server" />
<asp:DropDownList ID="CaseOwnerDropdownlist" runat="server" />
<asp:Label ID="CaseTypeLabel" runat="server" />
<asp:DropDownList ID="CaseTypeDropdownlist" runat="server" />
<asp:Label ID="AssignedToLabel" runat="server" />
<asp:DropDownList ID="AssignedToDropdownlist" runat="server" />
<asp:Label ID="CaseReasonLabel" runat="server" />
<asp:DropDownList ID="CaseReasonDropdownlist" runat="server" />
<asp:Label ID="PriorityLabel" runat="server" />
<asp:DropDownList ID="PriorityDropdownlist" runat="server" />
<asp:Label ID="CaseOriginLabel" runat="server" />
<asp:DropDownList ID="CaseOriginDropdownlist" runat="server" />
<asp:Label ID="SeverityLabel" runat="server" />
<asp:DropDownList ID="SeverityDropdownlist" runat="server" />
<asp:Label ID="CaseAgeLabel" runat="server" />
<asp:TextBox ID="CaseAgeTextbox" runat="server" />
<asp:DropDownList ID="CaseAgeDropdownlist" runat="server" />
<asp:Label ID="CaseResolutionGroupLabel" runat="server" />
<asp:Label ID="CaseSolutionLabel" runat="server" />
<asp:TextBox ID="CaseSolutionTextbox" runat="server" />
<asp:Label ID="ResolutionDateLabel" runat="server" />
<vw:MaxDatePicker ID="ResolutionDateTextbox" runat="server" />
<asp:Label ID="ResolvedByLabel" runat="server" />
<asp:DropDownList ID="ResolvedByDropdownlist" runat="server" />
<asp:Label ID="CaseBillingDetailsGroupLabel" runat="server" />
<asp:Label ID="BillingTypeLabel" runat="server" />
<asp:DropDownList ID="BillingTypeDropdownlist" runat="server" />
<asp:Label ID="BillingRateLabel" runat="server" />
<asp:TextBox ID="BillingRateTextbox" runat="server" />
<asp:Label ID="BillableTimeLabel" runat="server" />
<asp:TextBox ID="BillableTimeTextbox" runat="server" />
<asp:Label ID="CaseFeeLabel" runat="server" />
<asp:TextBox ID="CaseFeeTextbox" runat="server" />
<asp:Label ID="SearchConditionGroupLabel" runat="server" />
<asp:RadioButtonList ID="SearchConditionRadiobuttonlist" runat="server" />
<asp:Label ID="ModifyCurrentListGroupLabel" runat="server" />
<asp:RadioButtonList ID="ModifyCurrentListRadiobuttonlist" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
