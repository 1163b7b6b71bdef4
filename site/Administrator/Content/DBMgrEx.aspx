<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Administrator.DBMgrEx" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title id="pageTitle" runat="server"></title>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="logoImage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:MultiView ID="mtvDBMgr" runat="server" ActiveViewIndex="0">

  <asp:View ID="vueNewAB" runat="server">
    <h3><asp:Label ID="lblDBNewHeading" runat="server" /></h3>
    <asp:ValidationSummary ID="vsmDBMNew" runat="server" ValidationGroup="DBMNew" />
    <asp:CustomValidator ID="vcmDBMNewExtra" runat="server" ValidationGroup="DBMNew" Display="Dynamic" />
    <p><asp:Label ID="Label4" runat="server" />
       <asp:TextBox ID="txtDBMNewName" runat="server" />
       <asp:RequiredFieldValidator ID="vrfDBMNewABName" runat="server" ControlToValidate="txtDBMNewName" ValidationGroup="DBMNew" Display="Dynamic" Text="*" /></p>
    <p><asp:RadioButton ID="rdDBMNewCreate" runat="server" GroupName="DBMNewCreateEmploy" Checked="true" AutoPostBack="true" OnCheckedChanged="rdDBMNewCreateEmploy_CheckedChanged" /></p>
    <p><asp:RadioButton ID="rdDBMNewEmploy" runat="server" GroupName="DBMNewCreateEmploy" AutoPostBack="true" OnCheckedChanged="rdDBMNewCreateEmploy_CheckedChanged" /></p>
    <p><asp:Label ID="Label11" runat="server" />
       <asp:TextBox ID="txtDBMNewDbName" runat="server" />
       <asp:DropDownList ID="ddlDBMNewAddrBook" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDBMNewAddrBook_SelectedIndexChanged" />
       <asp:RequiredFieldValidator ID="vrfDBMNewDbName" runat="server" EnableClientScript="false" ControlToValidate="txtDBMNewDbName" ValidationGroup="DBMNew" Display="Dynamic" Text="*" />
       <asp:RegularExpressionValidator ID="revDBMNewDbName" runat="server" EnableClientScript="false" ControlToValidate="txtDBMNewDbName" ValidationGroup="DBMNew" Display="Dynamic" Text="*" ValidationExpression="[A-Za-z0-9_\-]+" /></p>
    <p><asp:Label ID="Label12" runat="server" />
       <asp:DropDownList ID="ddlDBMNewDbCollations" runat="server" />
       <asp:RequiredFieldValidator ID="vrfDBMNewCol" runat="server" ControlToValidate="ddlDBMNewDbCollations" ValidationGroup="DBMNew" Display="Dynamic" Text="*" /></p>
    <p><vw:ImageLinkButton ID="btnDBMNewSave" runat="server" ValidationGroup="DBMNew" OnClick="btnDBMNewSave_Click" />
       <vw:ImageLinkButton ID="btnDBMNewCancel" runat="server" CausesValidation="false" OnClick="btnDBMNewCancel_Click" /></p>
  </asp:View>

  <asp:View ID="vueLoginAB" runat="server">
    <h3><asp:Label ID="Label1" runat="server" /></h3>
    <asp:Label ID="Label3" runat="server" />
    <asp:ValidationSummary ID="vsmLoginAB" runat="server" ValidationGroup="DBMLoginAB" />
    <asp:CustomValidator ID="vcmDBMLoginABExtra" runat="server" ValidationGroup="DBMLoginAB" Display="Dynamic" />
    <p><asp:Label ID="Label13" runat="server" />
       <asp:TextBox ID="txtDBMLoginABName" runat="server" /></p>
    <p><asp:Label ID="Label14" runat="server" />
       <asp:TextBox ID="txtDBMLoginABUserID" runat="server" />
       <asp:RequiredFieldValidator ID="vrfLoginABId" runat="server" ControlToValidate="txtDBMLoginABUserID" ValidationGroup="DBMLoginAB" Display="Dynamic" Text="*" /></p>
    <p><asp:Label ID="Label15" runat="server" />
       <asp:TextBox ID="txtDBMLoginABPwd" runat="server" TextMode="Password" />
       <asp:RequiredFieldValidator ID="vrfLoginABPwd" runat="server" ControlToValidate="txtDBMLoginABPwd" ValidationGroup="DBMLoginAB" Display="Dynamic" Text="*" /></p>
    <p><vw:ImageLinkButton ID="btnDBMLoginABOK" runat="server" ValidationGroup="DBMLoginAB" OnClick="btnDBMLoginABOK_Click" />
       <vw:ImageLinkButton ID="btnDBMLoginABCancel" runat="server" CausesValidation="false" OnClick="btnDBMLoginABCancel_Click" /></p>
  </asp:View>

  <asp:View ID="vueMessage" runat="server">
    <asp:Label ID="Label5" runat="server" />
    <p><asp:Label ID="lblDBMMsg" runat="server" /></p>
    <asp:HiddenField ID="hdfDBMMsgType" runat="server" />
    <asp:HiddenField ID="hdfDBMMsgCallerID" runat="server" />
    <asp:HiddenField ID="hdfDBMMsgTaskID" runat="server" />
    <p><vw:ImageLinkButton ID="btnDBMMsgOK" runat="server" CausesValidation="false" OnClick="btnDBMMsgOK_Click" />
       <vw:ImageLinkButton ID="btnDBMMsgCancel" runat="server" CausesValidation="false" OnClick="btnDBMMsgCancel_Click" /></p>
  </asp:View>

</asp:MultiView>
<asp:HiddenField ID="hdfCmdArg01" runat="server" />
<asp:HiddenField ID="hdfCmdArg02" runat="server" />
<asp:HiddenField ID="hdfCmdArg03" runat="server" />
<asp:HiddenField ID="hdfCmdArg04" runat="server" />
</form>
</body>
</html>
