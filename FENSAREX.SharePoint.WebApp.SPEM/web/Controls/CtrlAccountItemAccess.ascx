<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlAccountItemAccess" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxRoundPanel" TagPrefix="dxrp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxMenu" TagPrefix="dxm" %>
<asp:Panel ID="PanelDetailsMain" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelUserInfo" runat="server" />
<dxe:ASPxLabel ID="DxLabelAccountLogin" runat="server" />
<dxe:ASPxLabel ID="DxTextAccountLogin" runat="server" />
<dxe:ASPxLabel ID="DxLabelAccountName" runat="server" />
<dxe:ASPxLabel ID="DxTextAccountName" runat="server" />
<dxe:ASPxLabel ID="DxLabelAccountEmail" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkAccountEmail" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelSiteInfo" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkSiteTitle" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkSiteUrl" runat="server" />
<dxe:ASPxLabel ID="DxTextSitePermissions" runat="server" />
<dxe:ASPxLabel ID="DxTextSiteRoles" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelListInfo" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkListTitle" runat="server" />
<dxe:ASPxLabel ID="DxTextListPermissions" runat="server" />
<dxe:ASPxLabel ID="DxTextListContentApproval" runat="server" />
<dxe:ASPxLabel ID="DxTextListVersioning" runat="server" />
<dxe:ASPxLabel ID="DxTextListDraftItemPermissions" runat="server" />
<dxe:ASPxLabel ID="DxTextListRequireCheckout" runat="server" />
<dxe:ASPxLabel ID="DxTextListAccessRequest" runat="server" />
<dxrp:ASPxRoundPanel ID="DxRoundPanelItemInfo" runat="server" />
<dxe:ASPxHyperLink ID="DxLinkItemTitle" runat="server" />
<dxe:ASPxLabel ID="DxTextItemPermissions" runat="server" />
<dxe:ASPxLabel ID="DxTextItemDateModified" runat="server" />
<dxe:ASPxLabel ID="DxTextItemEditor" runat="server" />
<dxe:ASPxLabel ID="DxTextItemDateCreated" runat="server" />
<dxe:ASPxLabel ID="DxTextItemAuthor" runat="server" />
<dxm:ASPxMenu ID="DxToolbarItem" runat="server" OnItemClick="DxToolbarItem_ItemClick">
    <Items>
        <dxm:MenuItem Name="ExportAll" Text="ExportAll" />
    </Items>
</dxm:ASPxMenu>
<dxe:ASPxLabel ID="DxLabelAccessTitle" runat="server" />
<asp:Panel ID="PanelDetailsAccess" runat="server" />
<asp:GridView ID="GridViewAccess" runat="server" OnRowDataBound="GridViewAccess_RowDataBound" />
<asp:Panel ID="PanelDetailsNoAccess" runat="server" />
<asp:HyperLink ID="LinkNoAccess" runat="server" />
<asp:Panel ID="PanelErrorMain" runat="server" />
<asp:Label ID="LabelErrorUserAccess" runat="server" />
