<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.NoAccess" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelMessage" runat="server" HeaderText="Access" />
    <dxe:ASPxLabel ID="DxLabelErrorTitle" runat="server" Text="No access" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" Text="You do not have access to this application. Please contact your administrator for further details." />
    <dxe:ASPxLabel ID="DxLabelFooter" runat="server" Text="Access is granted by an administrator of this application." />
    <dxe:ASPxHyperLink ID="DxHyperLinkSupport" runat="server" Text="Back to the start page" NavigateUrl="~/Default.aspx" />
</form>
</body>
</html>
