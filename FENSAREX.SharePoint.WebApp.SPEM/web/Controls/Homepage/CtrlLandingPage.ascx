<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.Homepage.CtrlLandingPage" %>
<h2 id="HomePageTitle" runat="server"></h2>
<div id="QuickLinks" runat="server"></div>
<div id="CategoryLinkBlocks" runat="server"></div>
