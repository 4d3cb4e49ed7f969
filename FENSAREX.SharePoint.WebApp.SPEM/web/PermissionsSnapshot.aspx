<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.PermissionsSnapshot" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Src="~/Controls/CtrlActionFeatureScheduler.ascx" TagName="CtrlActionFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowConfirmRevert" runat="server" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <dxe:ASPxLabel ID="DxLabelConfirmRevert" runat="server" />
    <dxe:ASPxButton ID="DxButtonConfirmRevertYes" runat="server" />
    <dxe:ASPxButton ID="DxButtonConfirmRevertNo" runat="server" />
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <h3 id="InfoHeading" runat="server"></h3>
    <span id="InfoSpan" runat="server"></span>
    <asp:RadioButton ID="RadioCreate" runat="server" />
    <asp:RadioButton ID="RadioCompare" runat="server" />
    <asp:RadioButton ID="RadioRevert" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelCreateStep2" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep2Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep2SubTitle" runat="server" />
    <h3 id="CreateStep2InfoHeading" runat="server"></h3>
    <span id="CreateStep2InfoSpan" runat="server"></span>
    <dxe:ASPxCheckBox ID="CheckIncludeChildObjectsCreate" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewCreate" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren_Create" />
    <dxe:ASPxLabel ID="DxLabelCreateStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonCreateStep2Cancel" runat="server" OnClick="DxButtonCreateStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonCreateStep2Previous" runat="server" OnClick="DxButtonCreateStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonCreateStep2Next" runat="server" OnClick="DxButtonCreateStep2Next_Click" />
    <asp:Panel ID="PanelCreateStep3" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep3Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep3SubTitle" runat="server" />
    <h3 id="CreateStep3InfoHeading" runat="server"></h3>
    <span id="CreateStep3InfoSpan" runat="server"></span>
    <dxe:ASPxLabel ID="DxLabelCreateSelectedObject" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkCreateSelectedObjectUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateIncludeChildObjects" runat="server" />
    <dxe:ASPxTextBox ID="DxTextCreateSaveAsFileName" runat="server" />
    <dxe:ASPxCheckBox ID="CheckOverwriteSnapshot" runat="server" />
    <dxe:ASPxLabel ID="DxLabelCreateStep3Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonCreateStep3Cancel" runat="server" OnClick="DxButtonCreateStep3Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonCreateStep3Previous" runat="server" OnClick="DxButtonCreateStep3Previous_Click" />
    <dxe:ASPxButton ID="DxButtonCreateSnapshot" runat="server" OnClick="DxButtonCreateSnapshot_Click" />
    <dxe:ASPxButton ID="DxButtonSchedule" runat="server" OnClick="DxButtonSchedule_Click" />
    <asp:Panel ID="PanelRevertStep2" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep2Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep2SubTitle" runat="server" />
    <h3 id="RevertStep2InfoHeading" runat="server"></h3>
    <span id="RevertStep2InfoSpan" runat="server"></span>
    <dxe:ASPxComboBox ID="DxComboSnapshotFiles" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonRevertStep2Cancel" runat="server" OnClick="DxButtonRevertStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonRevertStep2Previous" runat="server" OnClick="DxButtonRevertStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonRevertStep2Next" runat="server" OnClick="DxButtonRevertStep2Next_Click" />
    <asp:Panel ID="PanelRevertStep3" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep3Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep3SubTitle" runat="server" />
    <h3 id="RevertStep3InfoHeading" runat="server"></h3>
    <span id="RevertStep3InfoSpan" runat="server"></span>
    <dxe:ASPxCheckBox ID="CheckIncludeChildObjectsRevert" runat="server" />
    <dxe:ASPxCheckBox ID="CheckIncludeOnlyErrorsRevert" runat="server" />
    <asp:Label ID="lblBreadCrumb" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewRevert" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren_Revert" />
    <dxe:ASPxLabel ID="DxLabelRevertStep3Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonRevertStep3Cancel" runat="server" OnClick="DxButtonRevertStep3Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonRevertStep3Previous" runat="server" OnClick="DxButtonRevertStep3Previous_Click" />
    <dxe:ASPxButton ID="DxButtonRevertStep3Go" runat="server" />
    <dxe:ASPxButton ID="DxButtonRevertStep3Next" runat="server" OnClick="DxButtonRevertStep3Next_Click" />
    <asp:Panel ID="PanelRevertStep4" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep4Name" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep4SubTitle" runat="server" />
    <h3 id="RevertStep4InfoHeading" runat="server"></h3>
    <span id="RevertStep4InfoSpan" runat="server"></span>
    <asp:Panel ID="PanelRevertOptions" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertSelectedObject" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkRevertSelectedObjectUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertIncludeChildObjects" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertSnapshotFileName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelRevertStep4Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonRevertStep4Cancel" runat="server" OnClick="DxButtonRevertStep4Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonRevertStep4Previous" runat="server" OnClick="DxButtonRevertStep4Previous_Click" />
    <dxe:ASPxButton ID="DxButtonRevert" runat="server" OnClick="DxButtonRevert_Click" />
    <asp:Panel ID="PanelResultsWizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultsMainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultsName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultsSubTitle" runat="server" />
    <h3 id="ResultsHeading" runat="server"></h3>
    <span id="ResultsSpan" runat="server"></span>
    <dxe:ASPxLabel ID="DxLabelResultsStatus" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkResultsSnapshotURL" runat="server" />
    <table><tr id="ResultsRowSchedule" runat="server"><td runat="server"></td></tr></table>
    <dxe:ASPxLabel ID="DxLabelResultsSchedule" runat="server" />
    <table><tr id="ResultsRowStartedTime" runat="server"><td runat="server"></td></tr></table>
    <dxe:ASPxLabel ID="DxLabelResultsStartTime" runat="server" />
    <table><tr id="ResultsRowCompletedTime" runat="server"><td runat="server"></td></tr></table>
    <dxe:ASPxLabel ID="DxLabelResultsEndTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultsSelectedObject" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkResultsSelectedObjectUrl" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultsIncludeChildObjects" runat="server" />
    <dxe:ASPxLabel ID="DxLabelObjectsReverted" runat="server" />
    <dxe:ASPxLabel ID="DxLabelObjectsRevertedValue" runat="server" />
    <dxe:ASPxLabel ID="DxLabelObjectsRevertedFailed" runat="server" />
    <dxe:ASPxLabel ID="DxLabelObjectsRevertedFailedvalue" runat="server" />
    <h3 id="RevertReportHeading" runat="server"></h3>
    <span id="RevertReportInfoSpan" runat="server"></span>
    <dxe:ASPxLabel ID="DxLabelResultsError" runat="server" />
    <dxe:ASPxButton ID="DxButtonPostProcessNew" runat="server" OnClick="DxButtonPostProcessNew_Click" />
    <dxe:ASPxButton ID="DxButtonPostProcessExit" runat="server" OnClick="DxButtonPostProcessExit_Click" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControl1" runat="server" />
    <spem:CtrlActionFeatureScheduler ID="CtrlActionFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
</asp:Content>
