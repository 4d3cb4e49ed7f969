<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.ScopeSelectionTreeView.CtrlScopeSelectionTreeView" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dxcp" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxHiddenField" TagPrefix="dxhf" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxTreeView" TagPrefix="dxtv" %>
<dxcp:ASPxCallbackPanel ID="DxCallbackPanel" runat="server" OnCallback="DxCallbackPanel_OnCallback" />
<dxhf:ASPxHiddenField ID="PageNumberHiddenField" runat="server" />
<dxhf:ASPxHiddenField ID="PagedNodesHiddenField" runat="server" />
<dxtv:ASPxTreeView ID="DxScopeSelectionTreeView" runat="server" OnVirtualModeCreateChildren="DxScopeSelectionTreeView_OnVirtualModeCreateChildren" />
