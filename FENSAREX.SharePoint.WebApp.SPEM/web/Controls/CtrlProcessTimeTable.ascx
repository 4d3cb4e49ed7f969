<%@ Control Language="C#" AutoEventWireup="true" Inherits="FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlProcessTimeTable" %>
<%@ Register Assembly="DevExpress" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<dxe:ASPxLabel ID="DxLabelStartTime" runat="server" />
<dxe:ASPxLabel ID="DxLabelSessionTime" runat="server" />
<dxe:ASPxLabel ID="DxLabelRibbonTime" runat="server" />
<dxe:ASPxLabel ID="DxLabelSetupTime" runat="server" />
<dxe:ASPxLabel ID="DxLabelTotalTime" runat="server" />
<dxe:ASPxLabel ID="DxTextStartTime" runat="server" />
<dxe:ASPxLabel ID="DxTextSessionTime" runat="server" />
<dxe:ASPxLabel ID="DxTextRibbonTime" runat="server" />
<dxe:ASPxLabel ID="DxTextSetupTime" runat="server" />
<dxe:ASPxLabel ID="DxTextEndTime" runat="server" />
<dxe:ASPxLabel ID="DxTextStartTimeSpan" runat="server" />
<dxe:ASPxLabel ID="DxTextSessionTimeSpan" runat="server" />
<dxe:ASPxLabel ID="DxTextRibbonTimeSpan" runat="server" />
<dxe:ASPxLabel ID="DxTextSetupTimeSpan" runat="server" />
<dxe:ASPxLabel ID="DxTextEndTimeSpan" runat="server" />
