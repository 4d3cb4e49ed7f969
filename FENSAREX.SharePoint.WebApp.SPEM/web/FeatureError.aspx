<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.FeatureError" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelMessage" runat="server" HeaderText="Access" />
    <dxp:PanelContent ID="PanelContent1" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorTitle" runat="server" Text="No access to this feature" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" Text="You do not have access to this feature. Please contact your administrator for further details." />
    <dxe:ASPxLabel ID="DxLabelFooter" runat="server" Text="Features are assigned by an administrator of this application." />
    <dxe:ASPxHyperLink ID="DxHyperLinkSupport" runat="server" Text="Back to the start page" NavigateUrl="~/Default.aspx" />
</form>
</body>
</html>
