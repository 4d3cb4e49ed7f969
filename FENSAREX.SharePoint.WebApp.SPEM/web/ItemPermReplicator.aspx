<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.ItemPermReplicator" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelStep1Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep1SubName" runat="server" />
    <asp:RadioButton ID="RadioSourceImport" runat="server" AutoPostBack="true" OnCheckedChanged="RadioSourceImport_CheckedChanged" />
    <asp:Panel ID="PanelSourceImport" runat="server" />
    <asp:FileUpload ID="FileImport" runat="server" />
    <asp:RadioButton ID="RadioSourceTree" runat="server" AutoPostBack="true" OnCheckedChanged="RadioSourceTree_CheckedChanged" />
    <asp:Panel ID="PanelSourceTree" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMainSource" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelStep1Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep1Cancel" runat="server" OnClick="DxButtonStep1Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep1Next" runat="server" OnClick="DxButtonStep1Next_Click" />
    <asp:Panel ID="PanelStep2Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2SubName" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewStep2" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep2Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep2Cancel" runat="server" OnClick="DxButtonStep2Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Previous" runat="server" OnClick="DxButtonStep2Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep2Next" runat="server" OnClick="DxButtonStep2Next_Click" />
    <asp:Panel ID="PanelStep3Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep3SubName" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListStep3" runat="server" OnHtmlRowPrepared="DxTreeListStep3_HtmlRowPrepared" />
    <dxe:ASPxLabel ID="DxLabelStep3Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep3Cancel" runat="server" OnClick="DxButtonStep3Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Previous" runat="server" OnClick="DxButtonStep3Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep3Next" runat="server" OnClick="DxButtonStep3Next_Click" />
    <asp:Panel ID="PanelStep4Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4SubName" runat="server" />
    <dxe:ASPxButton ID="DxButtonRemoveSelectedPermissions" runat="server" OnClick="DxButtonRemoveSelectedPermissions_Click" />
    <dxe:ASPxButton ID="DxButtonSavePermissionsSet" runat="server" OnClick="DxButtonSavePermissionsSet_Click" />
    <dxwgv:ASPxGridView ID="DxGridViewStep4" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep4Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep4Cancel" runat="server" OnClick="DxButtonStep4Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep4Previous" runat="server" OnClick="DxButtonStep4Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep4Next" runat="server" OnClick="DxButtonStep4Next_Click" />
    <asp:Panel ID="PanelStep5Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep5SubName" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMainTarget" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildrenTrimmed" />
    <dxe:ASPxLabel ID="DxLabelStep5Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep5Cancel" runat="server" OnClick="DxButtonStep5Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep5Previous" runat="server" OnClick="DxButtonStep5Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep5Next" runat="server" OnClick="DxButtonStep5Next_Click" />
    <asp:Panel ID="PanelStep6Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep6SubName" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewStep6" runat="server" OnHtmlDataCellPrepared="DxGridViewStep6_HtmlDataCellPrepared" />
    <dxe:ASPxLabel ID="DxLabelStep6Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep6Cancel" runat="server" OnClick="DxButtonStep6Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep6Previous" runat="server" OnClick="DxButtonStep6Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep6Next" runat="server" OnClick="DxButtonStep6Next_Click" />
    <asp:Panel ID="PanelStep7Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep7SubName" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListStep7" runat="server" OnHtmlRowPrepared="DxTreeListStep7_HtmlRowPrepared" />
    <dxe:ASPxLabel ID="DxLabelStep7Error" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep7Cancel" runat="server" OnClick="DxButtonStep7Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep7Previous" runat="server" OnClick="DxButtonStep7Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep7Next" runat="server" OnClick="DxButtonStep7Next_Click" />
    <asp:Panel ID="PanelStep8Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep8MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep8MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep8SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep8SubName" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlStep8" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewStep8Permissions" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListStep8" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep8Cancel" runat="server" OnClick="DxButtonStep8Cancel_Click" />
    <dxe:ASPxButton ID="DxButtonStep8Previous" runat="server" OnClick="DxButtonStep8Previous_Click" />
    <dxe:ASPxButton ID="DxButtonStep8Run" runat="server" OnClick="DxButtonStep8Run_Click" />
    <asp:Panel ID="PanelStep9Wizard" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep9MainTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep9MainName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep9SubTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelStep9SubName" runat="server" />
    <dxwtl:ASPxTreeList ID="DxTreeListStep9" runat="server" />
    <dxe:ASPxButton ID="DxButtonStep9New" runat="server" OnClick="DxButtonStep9New_Click" />
    <dxe:ASPxButton ID="DxButtonStep9Exit" runat="server" OnClick="DxButtonStep9Exit_Click" />
    <dxtv:ASPxTreeView ID="DxTreeViewFarmSource" runat="server" OnNodeDataBound="DxTreeViewFarmSource_NodeDataBound" />
    <dxtv:ASPxTreeView ID="DxTreeViewFarmTarget" runat="server" OnNodeDataBound="DxTreeViewFarmTarget_NodeDataBound" />
</asp:Content>
