<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.ErrorLog" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelGrid" runat="server" />
    <dxm:ASPxMenu ID="DxMenuMain" runat="server" OnItemClick="DxMenuMain_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
        </Items>
    </dxm:ASPxMenu>
    <dxwgv:ASPxGridView ID="DxGridViewErrors" runat="server" OnCustomButtonCallback="DxGridViewErrors_CustomButtonCallback">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewDetails" Text="ButtonViewDetails" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:Panel ID="PanelDetails" runat="server" />
    <dxm:ASPxMenu ID="DxMenuDetails" runat="server" OnItemClick="DxMenuDetails_ItemClick" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelDetails" runat="server" />
    <asp:Label ID="LabelErrorTime" runat="server" />
    <asp:Label ID="LabelErrorSource" runat="server" />
    <asp:Label ID="LabelErrorLogin" runat="server" />
    <asp:Label ID="LabelErrorMessage" runat="server" />
    <asp:Label ID="LabelErrorStack" runat="server" />
</asp:Content>
