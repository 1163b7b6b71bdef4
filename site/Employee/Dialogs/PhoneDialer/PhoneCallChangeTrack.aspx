<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDialer_PhoneCallChangeTrack" %>
