<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDialer_PhoneCallSwitch" %>
<!DOCTYPE html>
<html><head><title></title></head><body><form id="form1" runat="server"></form></body></html>
