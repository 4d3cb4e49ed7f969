<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlAccountPicker" %>
<asp:Panel ID="PanelAccountPicker" runat="server" />
