<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.TestSPEMPeoplePicker" %>
<%@ Register Assembly="FENSAREX.SharePoint.WebApp.SPEM" Namespace="FENSAREX.SharePoint.PeoplePicker.SPEM" TagPrefix="spempp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:TextBox ID="tbPageSize" runat="server" />
    <spempp:SPEMPeopleEntityEditor ID="spemPeopleEditor" runat="server" />
    <asp:Button ID="btnSPEMResolve" runat="server" OnClick="btnSPEMResolve_OnClick" />
    <asp:TextBox ID="tbSPEMResolved" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelUserSearch" runat="server" OnCallback="DxCallbackPanelUserSearch_Callback" />
</asp:Content>
