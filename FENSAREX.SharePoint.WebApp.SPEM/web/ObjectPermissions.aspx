<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.ObjectPermissions" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Src="~/Controls/CtrlFeatureScheduler.ascx" TagName="CtrlFeatureScheduler" TagPrefix="spem" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowSchedule" runat="server" OnWindowCallback="DxPopupWindowSchedule_WindowCallback" />
    <dxpc:PopupControlContentControl ID="PopupControlContentControlSchedule" runat="server" />
    <spem:CtrlFeatureScheduler ID="CtrlFeatureSchedulerMain" runat="server" />
    <dxe:ASPxButton ID="DxButtonScheduleSave" runat="server" OnClick="DxButtonScheduleSave_Click" />
    <dxe:ASPxButton ID="DxButtonScheduleCancel" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelMain" runat="server" OnCallback="DxCallbackPanelMain_Callback" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelSitesError" runat="server" />
    <dxe:ASPxLabel ID="ASPxLabel1" runat="server" />
    <dxe:ASPxRadioButton ID="rdSopeObjectchildren" runat="server" />
    <dxe:ASPxRadioButton ID="rdSopeObjectUnique" runat="server" />
    <dxe:ASPxRadioButton ID="rdSopeObject" runat="server" />
    <dxe:ASPxLabel ID="ASPxLabel2" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLevel" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelSites" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelSites" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelLists" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelLists" runat="server" />
    <dxe:ASPxImage ID="DxImageLevelItems" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckLevelItems" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLevelError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSections" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSecuritySettingsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionPermissionLevelsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSecurityGroupMembershipCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSharePointGroupMembershipCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionSiteCollectionAdministratorsCheckBox" runat="server" />
    <dxe:ASPxCheckBox ID="DxAuditSectionWebApplicationPoliciesCheckBox" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSectionError" runat="server" />
    <dxe:ASPxButton ID="DxButtonRun" runat="server" OnClick="DxButtonRun_Click" />
    <dxe:ASPxButton ID="DxButtonSchedule" runat="server" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
    <div id="ResultsPanelDiv" runat="server"></div>
    <dxrp:ASPxRoundPanel ID="DxResultsRoundPanel" runat="server" />
    <dxp:PanelContent ID="PanelContent" runat="server" />
    <dxe:ASPxLabel ID="DxLabelResultMessage" runat="server" />
    <asp:TextBox ID="TraceLog" runat="server" />
    <asp:Button ID="btnHidden" runat="server" OnClick="btnHidden_Click" />
</asp:Content>
