<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlActionFeatureSchedule" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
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
<dxe:ASPxLabel ID="DxLabelStart" runat="server" />
<dxe:ASPxDateEdit ID="DxDateStart" runat="server" />
<dxe:ASPxComboBox ID="DxListHourStart" runat="server" />
<dxe:ASPxComboBox ID="DxListMinuteStart" runat="server" />
<dxe:ASPxComboBox ID="DxListMarkerStart" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckRecurring" runat="server" OnCheckedChanged="DxCheckRecurring_CheckedChanged" />
<dxp:ASPxPanel ID="DxPanelRecurring" runat="server" />
<dxp:PanelContent ID="PanelContent1" runat="server" />
<dxe:ASPxRadioButton ID="DxRadioDaily" runat="server" OnCheckedChanged="DxRadioDaily_CheckedChanged" />
<dxe:ASPxRadioButton ID="DxRadioWeekly" runat="server" OnCheckedChanged="DxRadioWeekly_CheckedChanged" />
<dxe:ASPxRadioButton ID="DxRadioMonthly" runat="server" OnCheckedChanged="DxRadioMonthly_CheckedChanged" />
<dxp:ASPxPanel ID="DxPanelDaily" runat="server" />
<dxp:PanelContent ID="PanelContent2" runat="server" />
<dxe:ASPxLabel ID="DxLabelDaily1" runat="server" />
<dxe:ASPxSpinEdit ID="DxTextDailyDayInterval" runat="server" />
<dxe:ASPxLabel ID="DxLabelDaily2" runat="server" />
<dxp:ASPxPanel ID="DxPanelWeekly" runat="server" />
<dxp:PanelContent ID="PanelContent3" runat="server" />
<dxe:ASPxLabel ID="DxLabelWeekly1" runat="server" />
<dxe:ASPxSpinEdit ID="DxTextWeeklyWeekInterval" runat="server" />
<dxe:ASPxLabel ID="DxLabelWeekly2" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklySun" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklyMon" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklyTue" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklyWed" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklyThu" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklyFri" runat="server" />
<dxe:ASPxCheckBox ID="DxCheckWeeklySat" runat="server" />
<dxp:ASPxPanel ID="DxPanelMonthly" runat="server" />
<dxp:PanelContent ID="PanelContent4" runat="server" />
<dxe:ASPxRadioButton ID="DxRadioMonthlyTypeOne" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly1" runat="server" />
<dxe:ASPxComboBox ID="DxListMonthlyDayInterval" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly2" runat="server" />
<dxe:ASPxSpinEdit ID="DxTextMonthlyMonthInterval1" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly3" runat="server" />
<dxe:ASPxRadioButton ID="DxRadioMonthlyTypeTwo" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly4" runat="server" />
<dxe:ASPxComboBox ID="DxListMonthlyDaySpecific" runat="server" />
<dxe:ASPxComboBox ID="DxListMonthlyDayType" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly5" runat="server" />
<dxe:ASPxSpinEdit ID="DxTextMonthlyMonthInterval2" runat="server" />
<dxe:ASPxLabel ID="DxLabelMonthly6" runat="server" />
<dxp:ASPxPanel ID="DxPanelEnd" runat="server" />
<dxp:PanelContent ID="PanelContent5" runat="server" />
<dxe:ASPxLabel ID="DxLabelEnd" runat="server" />
<dxe:ASPxDateEdit ID="DxDateEnd" runat="server" />
