<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_Activities" %>
<iframe id="ifrActivs" class="windowTabContent" style="width:100%;height:420px;border:0"></iframe>
