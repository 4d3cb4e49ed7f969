<%@ Page Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Invalid" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
<form id="FormMain" runat="server">
    <dxrp:ASPxRoundPanel ID="DxRoundPanelMessage" runat="server" HeaderText="License" />
    <dxe:ASPxLabel ID="DxLabelErrorTitle" runat="server" Text="The license is not valid" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" Text="The license key does not match the key of this farm." />
    <dxe:ASPxLabel ID="DxLabelFooter" runat="server" Text="Please contact your administrator for a license for this farm." />
    <dxe:ASPxHyperLink ID="DxHyperLinkSupport" runat="server" Text="License manager" NavigateUrl="~/Admin/LicenseManager.aspx" />
</form>
</body>
</html>
