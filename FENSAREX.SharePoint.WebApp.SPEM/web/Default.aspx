<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Default" %>
<%@ Register Src="~/Controls/Homepage/CtrlLandingPage.ascx" TagName="CtrlLandingPage" TagPrefix="spem" %>
<asp:Content ID="ContentHomePageBody" ContentPlaceHolderID="PlaceHolderHomePageBody" runat="server">
    <spem:CtrlLandingPage ID="HomeLandingPage" runat="server" HomePageMode="true" CategoryId="1" />
    <spem:CtrlLandingPage ID="ManageUsersLandingPage" runat="server" CategoryId="2" />
    <spem:CtrlLandingPage ID="ManagePermissionsLandingPage" runat="server" CategoryId="3" />
    <spem:CtrlLandingPage ID="ReportsLandingPage" runat="server" CategoryId="4" />
    <spem:CtrlLandingPage ID="SearchSharePointLandingPage" runat="server" CategoryId="5" />
    <spem:CtrlLandingPage ID="MyOptionsLandingPage" runat="server" CategoryId="6" />
    <spem:CtrlLandingPage ID="AdminLandingPage" runat="server" CategoryId="7" />
</asp:Content>
