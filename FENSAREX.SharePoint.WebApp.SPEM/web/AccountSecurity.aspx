<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Main.Master" Inherits="FENSAREX.SharePoint.WebApp.SPEM.AccountSecurity" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dxpc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dxp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dxtc" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<asp:Content ID="ContentFeatureBody" ContentPlaceHolderID="PlaceHolderFeatureBody" runat="server">
    <dxpc:ASPxPopupControl ID="DxPopupWindowUserSearch" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelUserSearch" runat="server" OnCallback="DxCallbackPanelUserSearch_Callback" />
    <dxp:PanelContent ID="PanelContentUserSearch" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchLogin" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchLogin" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchTitle" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchTitle" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchEmail" runat="server" />
    <dxe:ASPxTextBox ID="DxTextUserSearchEmail" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearch" runat="server" />
    <dxe:ASPxListBox ID="DxListBoxSearchResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelUserSearchError" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSelectedUserName" runat="server" />
    <dxe:ASPxButton ID="DxButtonUserSearchClose" runat="server" />
    <dxpc:ASPxPopupControl ID="DxPopupWindowSPGroupSearch" runat="server" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelSPGroupSearch" runat="server" OnCallback="DxCallbackPanelSPGroupSearch_Callback" />
    <dxp:PanelContent ID="PanelContentSPGroupSearch" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSPGroupSearchName" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSPGroupSearchName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSPGroupSearch" runat="server" />
    <dxe:ASPxListBox ID="DxListBoxSPGroupSearchResults" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSPGroupSearchError" runat="server" />
    <dxe:ASPxTextBox ID="DxTextSelectedSPGroupName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSPGroupSearchClose" runat="server" />
    <asp:Panel ID="PanelInput" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountType" runat="server" />
    <dxe:ASPxRadioButtonList ID="DxListAccount" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccount" runat="server" />
    <dxe:ASPxTextBox ID="DxTextAccountName" runat="server" />
    <dxe:ASPxButton ID="DxButtonSearchPopup" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountExample" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountError" runat="server" />
    <dxe:ASPxLabel ID="DxLabelSiteCollections" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewMain" runat="server" OnVirtualModeCreateChildren="DxTreeViewVirtualModeCreateChildren" />
    <dxe:ASPxLabel ID="DxLabelSitesError" runat="server" />
    <dxe:ASPxButton ID="DxButtonRun" runat="server" OnClick="DxButtonRun_Click" />
    <dxe:ASPxButton ID="DxButtonCancel" runat="server" OnClick="DxButtonCancel_Click" />
    <asp:Panel ID="PanelReport" runat="server" />
    <dxm:ASPxMenu ID="DxMenuMain" runat="server" OnItemClick="DxMenuMain_ItemClick">
        <Items>
            <dxm:MenuItem Name="New" Text="New" />
            <dxm:MenuItem Name="Cancel" Text="Cancel" />
            <dxm:MenuItem Name="ExportTree" Text="ExportTree" />
        </Items>
    </dxm:ASPxMenu>
    <dxe:ASPxLabel ID="DxLabelReportTime" runat="server" />
    <dxe:ASPxLabel ID="DxLabelProcessTime" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelUserDetails" runat="server" />
    <asp:Panel ID="PanelMessageAccountFound" runat="server" />
    <dxe:ASPxImage ID="DxImageAccountIcon" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountName" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountSiteCountTotal" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountSiteCountLimitedAccess" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountSiteCountGeneralAccess" runat="server" />
    <dxe:ASPxLabel ID="DxLabelAccountSiteCountAdminAccess" runat="server" />
    <asp:Panel ID="PanelMessageSPGroupNotFound" runat="server" />
    <asp:Label ID="LabelNoSPGroup" runat="server" />
    <asp:Panel ID="PanelMessageADNotFound" runat="server" />
    <asp:Label ID="LabelADNotFound" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelFarmTree" runat="server" />
    <dxtv:ASPxTreeView ID="DxTreeViewResults" runat="server" OnVirtualModeCreateChildren="DxTreeViewResults_VirtualModeCreateChildren" />
    <dxcp:ASPxCallbackPanel ID="DxCallbackPanelMain" runat="server" OnCallback="DxCallbackPanelMain_Callback" />
    <asp:Panel ID="PanelNoSite" runat="server" />
    <dxrp:ASPxRoundPanel ID="DxRoundPanelNoSite" runat="server" />
    <asp:Panel ID="PanelSite" runat="server" />
    <dxm:ASPxMenu ID="DxToolbarSite" runat="server" OnItemClick="DxToolbarSite_ItemClick">
        <Items>
            <dxm:MenuItem Name="ExportCSV" Text="ExportCSV" />
            <dxm:MenuItem Name="ExportPDF" Text="ExportPDF" />
            <dxm:MenuItem Name="ExportRTF" Text="ExportRTF" />
            <dxm:MenuItem Name="ExportXLS" Text="ExportXLS" />
            <dxm:MenuItem Name="DxToolbarButtonSiteSettings" Text="DxToolbarButtonSiteSettings" />
            <dxm:MenuItem Name="DxToolbarButtonSiteAccess" Text="DxToolbarButtonSiteAccess" />
            <dxm:MenuItem Name="DxToolbarButtonSitePermissions" Text="DxToolbarButtonSitePermissions" />
            <dxm:MenuItem Name="DxToolbarButtonPeopleGroups" Text="DxToolbarButtonPeopleGroups" />
            <dxm:MenuItem Name="DxToolbarButtonAllPeople" Text="DxToolbarButtonAllPeople" />
            <dxm:MenuItem Name="DxToolbarButtonGroups" Text="DxToolbarButtonGroups" />
            <dxm:MenuItem Name="DxToolbarButtonSCAdmins" Text="DxToolbarButtonSCAdmins" />
            <dxm:MenuItem Name="DxToolbarButtonViewAllSiteContent" Text="DxToolbarButtonViewAllSiteContent" />
            <dxm:MenuItem Name="DxToolbarButtonCreateList" Text="DxToolbarButtonCreateList" />
            <dxm:MenuItem Name="DxToolbarButtonCreateSiteColumn" Text="DxToolbarButtonCreateSiteColumn" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteColumns" Text="DxToolbarButtonManageSiteColumns" />
            <dxm:MenuItem Name="DxToolbarButtonCreateSiteContentTypes" Text="DxToolbarButtonCreateSiteContentTypes" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteContentTypes" Text="DxToolbarButtonManageSiteContentTypes" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteAlerts" Text="DxToolbarButtonManageSiteAlerts" />
            <dxm:MenuItem Name="DxToolbarButtonManageSiteFeatures" Text="DxToolbarButtonManageSiteFeatures" />
        </Items>
    </dxm:ASPxMenu>
    <dxrp:ASPxRoundPanel ID="DxRoundPanelSite" runat="server" />
    <dxe:ASPxImage ID="DxImageSiteIcon" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteName" runat="server" />
    <dxe:ASPxHyperLink ID="DxLinkSiteUrl" runat="server" />
    <dxtc:ASPxPageControl ID="DxPageControlMain" runat="server">
        <TabPages>
            <dxtc:TabPage Name="DxTabPageListItems" Text="DxTabPageListItems" />
            <dxtc:TabPage Name="DxTabPageSiteLists" Text="DxTabPageSiteLists" />
        </TabPages>
    </dxtc:ASPxPageControl>
    <dxwgv:ASPxGridView ID="DxGridViewSiteLists" runat="server">
        <Columns>
            <dxwgv:GridViewCommandColumn>
                <CustomButtons>
                    <dxwgv:GridViewCommandColumnCustomButton ID="ButtonViewListItems" Text="ButtonViewListItems" />
                </CustomButtons>
            </dxwgv:GridViewCommandColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <dxwtl:ASPxTreeList ID="DxTreeListItems" runat="server" />
</asp:Content>
