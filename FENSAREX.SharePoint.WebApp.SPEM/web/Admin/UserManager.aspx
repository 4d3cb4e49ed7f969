<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Admin.UserManager" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <asp:Panel ID="PanelGrid" runat="server" />
    <dxm:ASPxMenu ID="DxMenuUserManagement" runat="server" />
    <dxwgv:ASPxGridView ID="DxGridViewUsers" runat="server" OnCustomButtonCallback="DxGridViewUsers_CustomButtonCallback">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewUserDetails" Text="ButtonViewUserDetails" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:Panel ID="PanelUser" runat="server" />
    <dxm:ASPxMenu ID="DxMenuUserDetails" runat="server" OnItemClick="DxMenuUserDetails_ItemClick">
        <Items>
            <dxm:MenuItem Name="UserSave" Text="UserSave" />
            <dxm:MenuItem Name="UserDeactivate" Text="UserDeactivate" />
            <dxm:MenuItem Name="UserDelete" Text="UserDelete" />
            <dxm:MenuItem Name="UserBack" Text="UserBack" />
        </Items>
    </dxm:ASPxMenu>
    <dxrp:ASPxRoundPanel ID="ASPxRoundPanelUserInfoSettings" runat="server" />
    <dxe:ASPxLabel ID="DxLabelLogin" runat="server" />
    <dxe:ASPxLabel ID="DxTextLogin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDisplayName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelIsActive" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckActive" runat="server" />
    <dxe:ASPxLabel ID="DxLabelFullFeatureAccess" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckFullFeatures" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSPEMAdmin" runat="server" />
    <dxe:ASPxCheckBox ID="DxCheckAdmin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSchedules" runat="server" />
    <dxe:ASPxLabel ID="DxTextUserSchedules" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultTreeExpandLevel" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDefaultGridRowsPrePage" runat="server" />
    <dxe:ASPxComboBox ID="DxListDefaultGridRowsPerPage" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateCreated" runat="server" />
    <dxe:ASPxLabel ID="DxTextDateCreated" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDateModified" runat="server" />
    <dxe:ASPxLabel ID="DxTextDateModified" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelUserFeatures" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserRemoveFeatures" runat="server" OnClick="DxButtonUserRemoveFeatures_Click" />
    <dxe:ASPxButton ID="DxButtonUserAssignFeatures" runat="server" OnClick="DxButtonUserAssignFeatures_Click" />
    <dxwgv:ASPxGridView ID="DxGridViewAssignedFeatures" runat="server" OnCustomButtonCallback="DxGridViewAssignedFeatures_CustomButtonCallback" OnCustomButtonInitialize="DxGridViewAssignedFeatures_CustomButtonInitialize" OnHtmlRowCreated="DxGridViewAssignedFeatures_HtmlRowCreated" OnHtmlRowPrepared="DxGridViewAssignedFeatures_HtmlRowPrepared">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewUserFeatureDetails" Text="ButtonViewUserFeatureDetails" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <dxwgv:ASPxGridView ID="DxGridViewUnAssignedFeatures" runat="server" OnHtmlRowCreated="DxGridViewUnAssignedFeatures_HtmlRowCreated" />
    <asp:Panel ID="PanelFeature" runat="server" />
    <dxe:ASPxLabel ID="DxAccountFeatureTitleLabel" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDetailsAccountName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDetailsDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelDetailsFeatureName" runat="server" />
    <dxe:ASPxLabel ID="DxTextFeatureLogin" runat="server" />
    <dxe:ASPxLabel ID="DxTextFeatureDisplayName" runat="server" />
    <dxe:ASPxLabel ID="DxTextFeatureTitle" runat="server" />
    <div id="FeatureSettingsDiv" runat="server"></div>
    <dxe:ASPxLabel ID="DxFeatureSettingsTitleLabel" runat="server" />
    <dxe:ASPxLabel ID="DxFeatureSettingsDescriptionLabel" runat="server" />
    <dxe:ASPxRadioButton ID="DxThisFeatureRadioButton" runat="server" />
    <dxe:ASPxRadioButton ID="DxAllFeaturesRadioButton" runat="server" />
    <dxe:ASPxLabel ID="DxFeatureDelegationTitleLabel" runat="server" />
    <dxe:ASPxLabel ID="DxFeatureDelegationDescriptionLabel" runat="server" />
    <div id="ExecuteTypeRadioButtonDiv" runat="server"></div>
    <dxe:ASPxRadioButton ID="DxFullExecuteRadioButton" runat="server" />
    <dxe:ASPxRadioButton ID="DxSelectExecuteRadioButton" runat="server" />
    <dxp:ASPxPanel ID="PanelFarmPicker" runat="server" />
    <dxe:ASPxLabel ID="DxTreeViewLabel" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewMain_VirtualModeCreateChildren" />
    <div id="ExecuteTypeLabelDiv" runat="server"></div>
    <dxe:ASPxLabel ID="DxExecuteTypeLabel" runat="server" />
    <dxe:ASPxButton ID="DxFeatureCancelButton" runat="server" OnClick="DxFeatureCancelButton_Click" />
    <dxe:ASPxButton ID="DxFeatureSaveButton" runat="server" OnClick="DxFeatureSaveButton_Click" />
    <dxe:ASPxButton ID="DxFeatureOkButton" runat="server" OnClick="DxFeatureOkButton_Click" />
    <asp:RadioButton ID="RadioButtonFullExecute" runat="server" AutoPostBack="true" OnCheckedChanged="RadioButtonFullExecute_CheckedChanged" />
    <asp:RadioButton ID="RadioButtonSelectExecute" runat="server" AutoPostBack="true" OnCheckedChanged="RadioButtonSelectExecute_CheckedChanged" />
</asp:Content>
