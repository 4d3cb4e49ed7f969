<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.ListSearch" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <asp:Panel ID="PanelError" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelErrorMessage" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListTitle" runat="server" />
    <dxe:ASPxTextBox ID="DxTextListTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateCreated" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateCreatedBetween" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateCreatedStart" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateCreatedAnd" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateCreatedEnd" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateModified" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateModifiedBetween" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateModifiedStart" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateModifiedAnd" runat="server" />
    <dxe:ASPxDateEdit ID="DxDateModifiedEnd" runat="server" />
    <dxe:ASPxLabel ID="DxLabelListMinItemCount" runat="server" />
    <dxe:ASPxSpinEdit ID="DxTextMinItemCount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSearchCriteriaError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelGeneralListTypes" runat="server" />
    <dxe:ASPxCheckBox ID="DxGeneralCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxGeneralUnCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckAnnouncements" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckCalendar" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckContacts" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckCustomGrid" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckCustomList" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckCustomWorkflowProcess" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckDataConnectionLibrary" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckDataSources" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckDiscussionBoard" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckDocumentLibrary" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckIssueTracking" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLinks" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckPictureLibrary" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckProjectTasks" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckNoCodeWorkflows" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckSurvey" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckTasks" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckWikiPageLibrary" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckWorkflowHistory" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckXMLFormlibrary" runat="server" />
    <dxe:ASPxLabel ID="DxLabelGeneralListTypesError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelMeetingListTypes" runat="server" />
    <dxe:ASPxCheckBox ID="DxMeetingCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxMeetingUnCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckAgenda" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckAttendees" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckDecisions" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckMeetingSeries" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckObjectives" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckTextBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckThingsToBring" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckWorkspacePages" runat="server" />
    <dxe:ASPxLabel ID="DxLabelMeetingListTypesError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelBlogListTypes" runat="server" />
    <dxe:ASPxCheckBox ID="DxBlogCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxBlogUnCheckAll" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckCategories" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckComments" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckPosts" runat="server" />
    <dxe:ASPxLabel ID="DxLabelBlogListTypesError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelSiteCollectionError" runat="server" />
    <dxe:ASPxButton ID="DxButtonRun" runat="server" OnClick="DxButtonRun_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
    <asp:Panel ID="PanelReport" runat="server" />
    <dxm:ASPxMenu ID="DxMenuMain" runat="server" OnItemClick="DxMenuMain_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="New" Text="New" />
            <dxm:MenuItem Name="Cancel" Text="Cancel" />
        </Items>
    </dxm:ASPxMenu>
    <dxe:ASPxLabel ID="DxLabelReportTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProcessTime" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewResults" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelGeneral" runat="server" OnCallback="DxCallbackPanelGeneral_Callback" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelMeeting" runat="server" OnCallback="DxCallbackPanelMeeting_Callback" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelBlog" runat="server" OnCallback="DxCallbackPanelBlog_Callback" />
</asp:Content>
