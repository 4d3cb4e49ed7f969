<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPageCategoryLinkBlock" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<div id="CategoryLinkBlock" runat="server"></div>
<dxe:ASPxButton ID="DxCategoryIconButton" runat="server" />
<dxe:ASPxHyperLink ID="DxCategoryTitleHyperLink" runat="server" />
<div id="FeatureHyperLinks" runat="server"></div>
