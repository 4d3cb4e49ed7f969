<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.MyFeatures" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelNoFeatures" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelNoFeatures" runat="server" />
    <asp:Panel ID="PanelFeatures" runat="server" />
</asp:Content>
