<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.AddUser" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Src="~/Controls/CtrlAccountPicker.ascx" TagName="CtrlAccountPicker" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <spem:CtrlAccountPicker ID="CtrlAccountPickerMain" runat="server" />
    <asp:RadioButton ID="RadioAllFeatures" runat="server" />
    <asp:RadioButton ID="RadioSpecificFeatures" runat="server" />
    <asp:CheckBox ID="CheckAdmin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxButton ID="DxButtonSave" runat="server" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" />
</asp:Content>
