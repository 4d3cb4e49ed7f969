<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlSPGroupSiteAccess" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<asp:Panel ID="PanelDetailsMain" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelGroupInfo" runat="server" />
<dxe:ASPxLabel ID="DxLabelGroupName" runat="server" />
<dxe:ASPxLabel ID="DxTextGroupName" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelSiteInfo" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkSiteTitle" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkSiteUrl" runat="server" />
<dxe:ASPxLabel ID="DxTextSitePermissions" runat="server" />
<dxe:ASPxLabel ID="DxTextSiteRoles" runat="server" />
<dxm:ASPxMenu ID="DxToolbarSite" runat="server" />
<dxe:ASPxLabel ID="DxLabelAccessTitle" runat="server" />
<asp:Panel ID="PanelDetailsAccess" runat="server" />
<asp:GridView ID="GridViewAccess" runat="server" />
<asp:Panel ID="PanelDetailsNoAccess" runat="server" />
<asp:HyperLink ID="LinkNoAccess" runat="server" />
<asp:Panel ID="PanelErrorMain" runat="server" />
<asp:Label ID="LabelErrorUserAccess" runat="server" />
