<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlActionFeatureScheduler" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Src="~/Controls/CtrlSchedulePicker.ascx" TagName="CtrlSchedulePicker" TagPrefix="spem" %>
<dxe:ASPxLabel ID="DxLabelHeaderText" runat="server" />
<dxe:ASPxButton ID="DxHelpButton" runat="server" />
<dxtc:ASPxPageControl ID="DxPageControlSchedule" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleOwner" runat="server" />
<dxe:ASPxLabel ID="DxTextScheduleOwner" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleFeature" runat="server" />
<dxe:ASPxLabel ID="DxTextScheduleFeature" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleName" runat="server" />
<dxe:ASPxTextBox ID="DxTextScheduleName" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleDescription" runat="server" />
<dxe:ASPxTextBox ID="DxTextScheduleDescription" runat="server" />
<dxe:ASPxLabel ID="DxLabelDestinationLibraryTitle" runat="server" />
<dxe:ASPxLabel ID="DxLabelDestinationLibrary" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleDestination" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleDestinationTitle" runat="server" />
<dxe:ASPxTextBox ID="DxTextScheduleDestination" runat="server" />
<dxe:ASPxLabel ID="DxLabelScheduleType" runat="server" />
<spem:CtrlSchedulePicker ID="CtrlSchedulePickerMain" runat="server" />
<dxwgv:ASPxGridView ID="DxGridViewSchedules" runat="server" OnAfterPerformCallback="DxGridViewSchedules_AfterPerformCallback" />
