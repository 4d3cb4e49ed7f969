<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.ScheduleManager" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelSchedules" runat="server" />
    <dxm:ASPxMenu ID="ASPxMenuSchedules" runat="server" OnItemClick="ASPxMenuSchedules_ItemClick">
        <Items>
            <dxm:MenuItem Name="SchedulesEnable" Text="SchedulesEnable" />
            <dxm:MenuItem Name="SchedulesDisable" Text="SchedulesDisable" />
            <dxm:MenuItem Name="SchedulesDelete" Text="SchedulesDelete" />
        </Items>
    </dxm:ASPxMenu>
    <dxwgv:ASPxGridView ID="DxGridViewSchedules" runat="server" OnCustomButtonCallback="DxGridViewSchedules_CustomButtonCallback">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewDetails" Text="ButtonViewDetails" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:Panel ID="PanelDetails" runat="server" />
    <dxm:ASPxMenu ID="DxMenuDetails" runat="server" OnItemClick="DxMenuDetails_ItemClick">
        <Items>
            <dxm:MenuItem Name="SchedulesBack" Text="SchedulesBack" />
        </Items>
    </dxm:ASPxMenu>
    <dxtc:ASPxPageControl ID="DxPageControlDetails" runat="server" />
    <dxe:ASPxLabel ID="DxLabelScheduleOwner" runat="server" />
    <dxe:ASPxLabel ID="DxTextScheduleOwner" runat="server" />
    <dxe:ASPxLabel ID="DxLabelScheduleFeature" runat="server" />
    <dxe:ASPxLabel ID="DxTextScheduleFeature" runat="server" />
    <dxe:ASPxLabel ID="DxLabelScheduleName" runat="server" />
    <dxe:ASPxLabel ID="DxTextScheduleName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelScheduleDescription" runat="server" />
    <dxe:ASPxLabel ID="DxTextScheduleDescription" runat="server" />
    <dxwgv:ASPxGridView ID="ASPxGridViewHistory" runat="server" />
</asp:Content>
