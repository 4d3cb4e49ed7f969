<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AccountSecurityRpt" %>
<%@ Register Src="~/Controls/CtrlAccountSiteAccess.ascx" TagName="CtrlAccountSiteAccess" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlAccountListAccess.ascx" TagName="CtrlAccountListAccess" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlAccountItemAccess.ascx" TagName="CtrlAccountItemAccess" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlSPGroupSiteAccess.ascx" TagName="CtrlSPGroupSiteAccess" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlSPGroupListAccess.ascx" TagName="CtrlSPGroupListAccess" TagPrefix="spem" %>
<%@ Register Src="~/Controls/CtrlSPGroupItemAccess.ascx" TagName="CtrlSPGroupItemAccess" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelSecurityAccountSiteAccess" runat="server" />
    <spem:CtrlAccountSiteAccess ID="CtrlAccountSiteAccessMain" runat="server" />
    <asp:Panel ID="PanelSecurityAccountListAccess" runat="server" />
    <spem:CtrlAccountListAccess ID="CtrlAccountListAccessMain" runat="server" />
    <asp:Panel ID="PanelSecurityAccountItemAccess" runat="server" />
    <spem:CtrlAccountItemAccess ID="CtrlAccountItemAccessMain" runat="server" />
    <asp:Panel ID="PanelSPGroupSiteAccess" runat="server" />
    <spem:CtrlSPGroupSiteAccess ID="CtrlSPGroupSiteAccessMain" runat="server" />
    <asp:Panel ID="PanelSPGroupListAccess" runat="server" />
    <spem:CtrlSPGroupListAccess ID="CtrlSPGroupListAccessMain" runat="server" />
    <asp:Panel ID="PanelSPGroupItemAccess" runat="server" />
    <spem:CtrlSPGroupItemAccess ID="CtrlSPGroupItemAccessMain" runat="server" />
</asp:Content>
