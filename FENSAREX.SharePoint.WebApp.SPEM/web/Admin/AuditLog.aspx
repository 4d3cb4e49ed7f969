<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.AuditLog" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelGrid" runat="server" />
    <asp:Label ID="LabelTotalCount" runat="server" />
    <asp:DropDownList ID="ListPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListPageSize_SelectedIndexChanged" />
    <asp:DropDownList ID="ListUsers" runat="server" />
    <asp:DropDownList ID="ListFeatures" runat="server" />
    <asp:Button ID="ButtonGo" runat="server" OnClick="ButtonGo_Click" />
    <asp:GridView ID="GridViewAudits" runat="server" />
    <asp:Panel ID="PanelDetails" runat="server" />
    <asp:Label ID="LabelAuditTime" runat="server" />
    <asp:Label ID="LabelAuditFeature" runat="server" />
    <asp:Label ID="LabelAuditLogin" runat="server" />
    <asp:DropDownList ID="ListDetailsPageSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ListDetailsPageSize_SelectedIndexChanged" />
    <asp:Button ID="ButtonBack" runat="server" OnClick="ButtonBack_Click" />
    <asp:GridView ID="GridViewAuditLog" runat="server" />
</asp:Content>
