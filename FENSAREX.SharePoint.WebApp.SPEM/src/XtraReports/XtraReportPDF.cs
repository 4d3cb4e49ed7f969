namespace FENSAREX.SharePoint.WebApp.SPEM.XtraReports {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;

    public class XtraReportPDF : DevExpress.XtraReports.UI.XtraReport {
        private IContainer components;
        private PageFooterBand PageFooter;
        private PageHeaderBand PageHeader;
        private XRLabel xrLabelPageHeaderLeft;
        private BottomMarginBand BottomMargin;
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private XRControlStyle EvenStyle;
        private XRControlStyle OddStyle;
        private FormattingRule formattingRule1;
        private FormattingRule formattingRule2;
        private XRTable xrTableData;
        private XRTableRow xrTableDataDefaultRow;
        private XRTableCell xrTableDataDefaultColumn;
        private XRTable xrTableHeaders;
        private XRTableRow xrTableHeadersDefaultRow;
        private XRTableCell xrTableHeadersDefaultColumn;
        private XRLabel xrLabelPageFooterCenter;
        private XRControlStyle xrPageHeaderStyle;
        private XRControlStyle xrPageFooterStyle;
        private XRPageInfo xrPageInfoPageNumber;
        private XRPageInfo xrPageInfoDateTime;
        private XRControlStyle xrPageNumberStyle;
        private XRControlStyle xrCopyrightStyle;
        private XRControlStyle xrTimeStampStyle;
        private XRControlStyle xrTableDataStyle;
        private XRControlStyle xrTableHeaderStyle;
        private XRControlStyle xrPageHeaderValuesStyle;
        private XRControlStyle xrPageHeaderLeftStyle;
        private XRControlStyle xrPageHeaderNamesStyle;
        private XRTable xrTablePageHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTablePageHeaderDefaultColumn;
        private XRControlStyle xrTableDataNameStyle;
        private XRControlStyle xrTableDataHeadingStyle;

        /// <summary>
        /// The optional column count and column widths default to 0 and null and go straight to
        /// PopulateReportTable. The table width defaults to 0 and is applied here instead.
        /// </summary>
        public XtraReportPDF(DevExpress.Web.ASPxGridView.ASPxGridView exportGridView, string leftHeader, List<KeyValuePair<string, string>> centerHeaderData, List<KeyValuePair<string, string>> rightHeaderData, List<DataRow> addedGridViewTableHeaders, bool isNameValueExport, int numberOfColumnsPerPage = 0, Dictionary<string, int> customColumnWidths = null, int customTableWidth = 0) {
            InitializeComponent();

            //Set the left header
            xrLabelPageHeaderLeft.Text = leftHeader;

            //Set the header table data
            XtraReport.PopulatePageHeaderTable(xrTablePageHeader, centerHeaderData, rightHeaderData);
            //Set the copyright text
            xrLabelPageFooterCenter.Text = FENSAREX.SharePoint.Core.SPEM.Common.EXPORT_COPYRIGHT_STATEMENT;

            //Initialize the report table data structure
            xrTableHeaders.Rows.Clear();
            // Clearing the placeholder rows means the rows PopulateReportTable adds are the only
            // ones in either table.
            xrTableData.Rows.Clear();

            // The custom width applies only when the grid has visible rows and the width is above
            // 0. Otherwise both tables keep the 875 width set in InitializeComponent. For example,
            // a customTableWidth of 1000 with an empty grid leaves them at 875.
            if (exportGridView.VisibleRowCount > 0) {
                if (customTableWidth > 0) {
                    xrTableHeaders.WidthF = customTableWidth;
                    xrTableData.WidthF = customTableWidth;
                }
            }

            XtraReport.PopulateReportTable(xrTableHeaders, xrTableData, numberOfColumnsPerPage, customColumnWidths, exportGridView, addedGridViewTableHeaders, false, isNameValueExport);
        }

        /// <summary>
        /// Releases the component container only on explicit disposal, then lets the base report
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// The landscape page is 1100 wide with left and right margins of 125 and 100, leaving 875,
        /// which is the width given to the header and data tables. The top and bottom margins of
        /// 160 and 65 equal the heights of the TopMargin and BottomMargin bands that hold the
        /// header and footer controls.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReportPDF));
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrPageInfoPageNumber = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLabelPageFooterCenter = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfoDateTime = new DevExpress.XtraReports.UI.XRPageInfo();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrTableHeaders = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableHeadersDefaultRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableHeadersDefaultColumn = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTablePageHeader = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTablePageHeaderDefaultColumn = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabelPageHeaderLeft = new DevExpress.XtraReports.UI.XRLabel();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTableData = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableDataDefaultRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableDataDefaultColumn = new DevExpress.XtraReports.UI.XRTableCell();
            this.EvenStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.OddStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.formattingRule2 = new DevExpress.XtraReports.UI.FormattingRule();
            this.xrPageHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrPageFooterStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrPageNumberStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrCopyrightStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTimeStampStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTableDataStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTableHeaderStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrPageHeaderValuesStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrPageHeaderLeftStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrPageHeaderNamesStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTableDataNameStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            this.xrTableDataHeadingStyle = new DevExpress.XtraReports.UI.XRControlStyle();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeaders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePageHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // PageFooter
            // 
            this.PageFooter.HeightF = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrPageInfoPageNumber
            // 
            this.xrPageInfoPageNumber.LocationFloat = new DevExpress.Utils.PointFloat(776.04F, 15F);
            this.xrPageInfoPageNumber.Name = "xrPageInfoPageNumber";
            this.xrPageInfoPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfoPageNumber.SizeF = new System.Drawing.SizeF(98.95831F, 25F);
            this.xrPageInfoPageNumber.StyleName = "xrPageNumberStyle";
            // 
            // xrLabelPageFooterCenter
            // 
            this.xrLabelPageFooterCenter.LocationFloat = new DevExpress.Utils.PointFloat(250F, 15F);
            this.xrLabelPageFooterCenter.Name = "xrLabelPageFooterCenter";
            this.xrLabelPageFooterCenter.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelPageFooterCenter.SizeF = new System.Drawing.SizeF(377.0833F, 25F);
            this.xrLabelPageFooterCenter.StyleName = "xrCopyrightStyle";
            this.xrLabelPageFooterCenter.Text = "xrLabelPageFooterCenter";
            // 
            // xrPageInfoDateTime
            // 
            this.xrPageInfoDateTime.Format = "{0:g}";
            this.xrPageInfoDateTime.LocationFloat = new DevExpress.Utils.PointFloat(0F, 15F);
            this.xrPageInfoDateTime.Name = "xrPageInfoDateTime";
            this.xrPageInfoDateTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfoDateTime.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfoDateTime.SizeF = new System.Drawing.SizeF(201.0417F, 25F);
            this.xrPageInfoDateTime.StyleName = "xrTimeStampStyle";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableHeaders});
            this.PageHeader.HeightF = 40F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrTableHeaders
            // 
            this.xrTableHeaders.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableHeaders.Name = "xrTableHeaders";
            this.xrTableHeaders.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 100F);
            this.xrTableHeaders.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableHeadersDefaultRow});
            this.xrTableHeaders.SizeF = new System.Drawing.SizeF(875F, 40F);
            this.xrTableHeaders.StyleName = "xrTableHeaderStyle";
            this.xrTableHeaders.StylePriority.UsePadding = false;
            // 
            // xrTableHeadersDefaultRow
            // 
            this.xrTableHeadersDefaultRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableHeadersDefaultColumn});
            this.xrTableHeadersDefaultRow.Name = "xrTableHeadersDefaultRow";
            this.xrTableHeadersDefaultRow.Weight = 1D;
            // 
            // xrTableHeadersDefaultColumn
            // 
            this.xrTableHeadersDefaultColumn.Name = "xrTableHeadersDefaultColumn";
            this.xrTableHeadersDefaultColumn.Text = "xrTableHeadersDefaultColumn";
            this.xrTableHeadersDefaultColumn.Weight = 3.4838709677419355D;
            // 
            // xrTablePageHeader
            // 
            this.xrTablePageHeader.LocationFloat = new DevExpress.Utils.PointFloat(325F, 40F);
            this.xrTablePageHeader.Name = "xrTablePageHeader";
            this.xrTablePageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.xrTablePageHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTablePageHeader.SizeF = new System.Drawing.SizeF(550F, 50F);
            this.xrTablePageHeader.StylePriority.UsePadding = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTablePageHeaderDefaultColumn});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTablePageHeaderDefaultColumn
            // 
            this.xrTablePageHeaderDefaultColumn.Name = "xrTablePageHeaderDefaultColumn";
            this.xrTablePageHeaderDefaultColumn.Text = "xrTablePageHeaderDefaultColumn";
            this.xrTablePageHeaderDefaultColumn.Weight = 3D;
            // 
            // xrLabelPageHeaderLeft
            // 
            this.xrLabelPageHeaderLeft.LocationFloat = new DevExpress.Utils.PointFloat(0F, 40F);
            this.xrLabelPageHeaderLeft.Multiline = true;
            this.xrLabelPageHeaderLeft.Name = "xrLabelPageHeaderLeft";
            this.xrLabelPageHeaderLeft.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelPageHeaderLeft.SizeF = new System.Drawing.SizeF(250F, 50F);
            this.xrLabelPageHeaderLeft.StyleName = "xrPageHeaderLeftStyle";
            this.xrLabelPageHeaderLeft.Text = "xrLabelPageHeaderLeft";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageInfoDateTime,
            this.xrLabelPageFooterCenter,
            this.xrPageInfoPageNumber});
            this.BottomMargin.HeightF = 65F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(50, 50, 50, 50, 100F);
            this.BottomMargin.StyleName = "xrPageFooterStyle";
            this.BottomMargin.StylePriority.UsePadding = false;
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelPageHeaderLeft,
            this.xrTablePageHeader});
            this.TopMargin.HeightF = 160F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(50, 50, 50, 50, 100F);
            this.TopMargin.StyleName = "xrPageHeaderStyle";
            this.TopMargin.StylePriority.UsePadding = false;
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableData});
            this.Detail.HeightF = 645F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 3, 3, 3, 100F);
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.StylePriority.UseTextAlignment = false;
            // 
            // xrTableData
            // 
            this.xrTableData.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableData.Name = "xrTableData";
            this.xrTableData.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 100F);
            this.xrTableData.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableDataDefaultRow});
            this.xrTableData.SizeF = new System.Drawing.SizeF(875F, 635F);
            this.xrTableData.StyleName = "xrTableDataStyle";
            this.xrTableData.StylePriority.UsePadding = false;
            // 
            // xrTableDataDefaultRow
            // 
            this.xrTableDataDefaultRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableDataDefaultColumn});
            this.xrTableDataDefaultRow.Name = "xrTableDataDefaultRow";
            this.xrTableDataDefaultRow.Weight = 1D;
            // 
            // xrTableDataDefaultColumn
            // 
            this.xrTableDataDefaultColumn.Name = "xrTableDataDefaultColumn";
            this.xrTableDataDefaultColumn.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableDataDefaultColumn.StylePriority.UsePadding = false;
            this.xrTableDataDefaultColumn.Text = "xrTableDataDefaultColumn";
            this.xrTableDataDefaultColumn.Weight = 3D;
            // 
            // EvenStyle
            // 
            this.EvenStyle.Name = "EvenStyle";
            // 
            // OddStyle
            // 
            this.OddStyle.Name = "OddStyle";
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // formattingRule2
            // 
            this.formattingRule2.Formatting.BorderColor = System.Drawing.Color.Transparent;
            this.formattingRule2.Name = "formattingRule2";
            // 
            // xrPageHeaderStyle
            // 
            this.xrPageHeaderStyle.BorderColor = System.Drawing.Color.Transparent;
            this.xrPageHeaderStyle.Name = "xrPageHeaderStyle";
            this.xrPageHeaderStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPageFooterStyle
            // 
            this.xrPageFooterStyle.BorderColor = System.Drawing.Color.Transparent;
            this.xrPageFooterStyle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageFooterStyle.Name = "xrPageFooterStyle";
            // 
            // xrPageNumberStyle
            // 
            this.xrPageNumberStyle.Name = "xrPageNumberStyle";
            this.xrPageNumberStyle.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.xrPageNumberStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrCopyrightStyle
            // 
            this.xrCopyrightStyle.Name = "xrCopyrightStyle";
            this.xrCopyrightStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTimeStampStyle
            // 
            this.xrTimeStampStyle.Name = "xrTimeStampStyle";
            this.xrTimeStampStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableDataStyle
            // 
            this.xrTableDataStyle.BorderColor = System.Drawing.Color.DarkGray;
            this.xrTableDataStyle.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.xrTableDataStyle.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableDataStyle.BorderWidth = 1;
            this.xrTableDataStyle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableDataStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xrTableDataStyle.Name = "xrTableDataStyle";
            this.xrTableDataStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableHeaderStyle
            // 
            this.xrTableHeaderStyle.BackColor = System.Drawing.Color.LightGray;
            this.xrTableHeaderStyle.BorderColor = System.Drawing.Color.DarkGray;
            this.xrTableHeaderStyle.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.Solid;
            this.xrTableHeaderStyle.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableHeaderStyle.BorderWidth = 1;
            this.xrTableHeaderStyle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableHeaderStyle.Name = "xrTableHeaderStyle";
            this.xrTableHeaderStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrPageHeaderValuesStyle
            // 
            this.xrPageHeaderValuesStyle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderValuesStyle.Name = "xrPageHeaderValuesStyle";
            // 
            // xrPageHeaderLeftStyle
            // 
            this.xrPageHeaderLeftStyle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderLeftStyle.Name = "xrPageHeaderLeftStyle";
            // 
            // xrPageHeaderNamesStyle
            // 
            this.xrPageHeaderNamesStyle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderNamesStyle.Name = "xrPageHeaderNamesStyle";
            // 
            // xrTableDataNameStyle
            // 
            this.xrTableDataNameStyle.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableDataNameStyle.BorderWidth = 1;
            this.xrTableDataNameStyle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableDataNameStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xrTableDataNameStyle.Name = "xrTableDataNameStyle";
            this.xrTableDataNameStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableDataHeadingStyle
            // 
            this.xrTableDataHeadingStyle.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTableDataHeadingStyle.BorderWidth = 1;
            this.xrTableDataHeadingStyle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrTableDataHeadingStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.xrTableDataHeadingStyle.Name = "xrTableDataHeadingStyle";
            this.xrTableDataHeadingStyle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // XtraReportPDF
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1,
            this.formattingRule2});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(125, 100, 160, 65);
            this.Padding = new DevExpress.XtraPrinting.PaddingInfo(50, 50, 50, 50, 100F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.ReportPrintOptions.DetailCountAtDesignTime = 7;
            this.RequestParameters = false;
            this.StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.EvenStyle,
            this.OddStyle,
            this.xrPageHeaderStyle,
            this.xrPageFooterStyle,
            this.xrPageNumberStyle,
            this.xrCopyrightStyle,
            this.xrTimeStampStyle,
            this.xrTableDataStyle,
            this.xrTableHeaderStyle,
            this.xrPageHeaderValuesStyle,
            this.xrPageHeaderLeftStyle,
            this.xrPageHeaderNamesStyle,
            this.xrTableDataNameStyle,
            this.xrTableDataHeadingStyle});
            this.StyleSheetPath = "..\\..\\..\\Data\\\\StyleSheetLavender.repss";
            this.Version = "11.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTableHeaders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTablePageHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
