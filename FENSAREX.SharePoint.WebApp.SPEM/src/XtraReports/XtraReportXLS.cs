/*
 * Builds a landscape report with a page-header table for column headings and a detail table for
 * rows, both filled from an ASPxGridView. The constructor lays out bands and styles through
 * InitializeComponent and removes the placeholder rows from both tables. It then hands both
 * tables, the grid and the name-value flag to PopulateReportTable.
 */
#region

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraPrinting;
using Label = DevExpress.XtraReports.UI.XRLabel;
using DevExpress.XtraReports.UI;

#endregion

namespace FENSAREX.SharePoint.WebApp.SPEM.XtraReports
{
    /// <summary>
    /// Summary description for XtraReportXLS.
    /// </summary>
    public class XtraReportXLS : DevExpress.XtraReports.UI.XtraReport
    {
        #region

        public XtraReportXLS(ASPxGridView exportGridView, bool isNameValueExport)
        {
            InitializeComponent();

            // Each table starts with one placeholder row from InitializeComponent; clearing both
            // first leaves only the rows PopulateReportTable adds.
            xrTableHeaders.Rows.Clear();
            xrTableData.Rows.Clear();
            XtraReport.PopulateReportTable(
                xrTableHeaders, xrTableData, 0, null, exportGridView, null, false, isNameValueExport);
        }

        #endregion
        private XRControlStyle EvenStyle;
        private XRControlStyle OddStyle;
        private FormattingRule formattingRule1;
        private FormattingRule formattingRule2;
        /// <summary>
        /// Placed in the Detail band, while xrTableHeaders sits in the PageHeader band.
        /// </summary>
        private XRTable xrTableData;
        private XRTableRow xrTableDataDefaultRow;
        private XRTableCell xrTableDataDefaultColumn;
        private XRTable xrTableHeaders;
        private XRTableRow xrTableHeadersDefaultRow;
        private XRTableCell xrTableHeadersDefaultColumn;
        private PageFooterBand PageFooter;
        private PageHeaderBand PageHeader;
        private BottomMarginBand BottomMargin;
        private TopMarginBand TopMargin;
        private DetailBand Detail;
        private XRControlStyle xrPageHeaderStyle;
        private XRControlStyle xrPageFooterStyle;
        private XRControlStyle xrPageNumberStyle;
        private XRControlStyle xrCopyrightStyle;
        private XRControlStyle xrTimeStampStyle;
        private XRControlStyle xrTableDataStyle;
        private XRControlStyle xrTableHeaderStyle;
        private XRControlStyle xrPageHeaderRightStyle;
        private XRControlStyle xrPageHeaderCenterStyle;
        private XRControlStyle xrPageHeaderLeftStyle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// Page width 1100 minus the left margin of 125 and the right margin of 100 leaves 875.
        /// That is the width of both tables, so header and data columns span the same printable
        /// width and line up.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(XtraReportXLS));
            this.PageHeader = new PageHeaderBand();
            this.xrTableHeaders = new XRTable();
            this.xrTableHeadersDefaultRow = new XRTableRow();
            this.xrTableHeadersDefaultColumn = new XRTableCell();
            this.xrTableData = new XRTable();
            this.xrTableDataDefaultRow = new XRTableRow();
            this.xrTableDataDefaultColumn = new XRTableCell();
            this.EvenStyle = new XRControlStyle();
            this.OddStyle = new XRControlStyle();
            this.formattingRule1 = new FormattingRule();
            this.formattingRule2 = new FormattingRule();
            this.xrPageHeaderLeftStyle = new XRControlStyle();
            this.xrPageHeaderStyle = new XRControlStyle();
            this.xrPageFooterStyle = new XRControlStyle();
            this.TopMargin = new TopMarginBand();
            this.BottomMargin = new BottomMarginBand();
            this.xrPageNumberStyle = new XRControlStyle();
            this.PageFooter = new PageFooterBand();
            this.xrCopyrightStyle = new XRControlStyle();
            this.xrTimeStampStyle = new XRControlStyle();
            this.Detail = new DetailBand();
            this.xrTableDataStyle = new XRControlStyle();
            this.xrTableHeaderStyle = new XRControlStyle();
            this.xrPageHeaderRightStyle = new XRControlStyle();
            this.xrPageHeaderCenterStyle = new XRControlStyle();
            ((ISupportInitialize)this.xrTableHeaders).BeginInit();
            ((ISupportInitialize)this.xrTableData).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            // 
            // xrPageHeaderLeftStyle
            // 
            this.xrPageHeaderLeftStyle.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderLeftStyle.Name = "xrPageHeaderLeftStyle";
            // 
            // xrPageHeaderStyle
            // 
            this.xrPageHeaderStyle.BorderColor = Color.Transparent;
            this.xrPageHeaderStyle.Name = "xrPageHeaderStyle";
            this.xrPageHeaderStyle.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageFooterStyle
            // 
            this.xrPageFooterStyle.BorderColor = Color.Transparent;
            this.xrPageFooterStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageFooterStyle.Name = "xrPageFooterStyle";
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 50F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 25F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrPageNumberStyle
            // 
            this.xrPageNumberStyle.Name = "xrPageNumberStyle";
            this.xrPageNumberStyle.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrPageNumberStyle.TextAlignment = TextAlignment.MiddleRight;
            // 
            // PageFooter
            // 
            this.PageFooter.HeightF = 40F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.StyleName = "xrPageFooterStyle";
            // 
            // xrCopyrightStyle
            // 
            this.xrCopyrightStyle.Name = "xrCopyrightStyle";
            this.xrCopyrightStyle.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrTimeStampStyle
            // 
            this.xrTimeStampStyle.Name = "xrTimeStampStyle";
            this.xrTimeStampStyle.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(
                new XRControl[] {
                                    this.xrTableData
                                });
            this.Detail.HeightF = 635F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(3, 3, 3, 3, 100F);
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.StylePriority.UseTextAlignment = false;
            // 
            // xrTableDataStyle
            // 
            this.xrTableDataStyle.BorderColor = Color.DarkGray;
            this.xrTableDataStyle.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableDataStyle.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left
                        | DevExpress.XtraPrinting.BorderSide.Right)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableDataStyle.BorderWidth = 1F;
            this.xrTableDataStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableDataStyle.ForeColor = SystemColors.ControlText;
            this.xrTableDataStyle.Name = "xrTableDataStyle";
            this.xrTableDataStyle.TextAlignment = TextAlignment.MiddleLeft;
            // 
            // xrTableHeaderStyle
            // 
            this.xrTableHeaderStyle.BackColor = Color.LightGray;
            this.xrTableHeaderStyle.BorderColor = Color.DarkGray;
            this.xrTableHeaderStyle.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableHeaderStyle.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.All
                        | DevExpress.XtraPrinting.BorderSide.Top)
                        | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.xrTableHeaderStyle.BorderWidth = 1F;
            this.xrTableHeaderStyle.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xrTableHeaderStyle.Name = "xrTableHeaderStyle";
            this.xrTableHeaderStyle.TextAlignment = TextAlignment.MiddleCenter;
            // 
            // xrPageHeaderRightStyle
            // 
            this.xrPageHeaderRightStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderRightStyle.Name = "xrPageHeaderRightStyle";
            // 
            // xrPageHeaderCenterStyle
            // 
            this.xrPageHeaderCenterStyle.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.xrPageHeaderCenterStyle.Name = "xrPageHeaderCenterStyle";

            // 
            // xrTableHeaders
            // 
            this.xrTableHeaders.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableHeaders.Name = "xrTableHeaders";
            this.xrTableHeaders.Padding = new PaddingInfo(3, 3, 3, 3, 100F);
            this.xrTableHeaders.Rows.AddRange(
                new XRTableRow[] {
                                     this.xrTableHeadersDefaultRow
                                 });
            this.xrTableHeaders.SizeF = new SizeF(875F, 40F);
            this.xrTableHeaders.StyleName = "xrTableHeaderStyle";
            this.xrTableHeaders.StylePriority.UsePadding = false;
            // 
            // xrTableHeadersDefaultRow
            // 
            this.xrTableHeadersDefaultRow.Cells.AddRange(
                new XRTableCell[] {
                                      this.xrTableHeadersDefaultColumn
                                  });
            this.xrTableHeadersDefaultRow.Name = "xrTableHeadersDefaultRow";
            this.xrTableHeadersDefaultRow.Weight = 1D;
            // 
            // xrTableHeadersDefaultColumn
            // 
            this.xrTableHeadersDefaultColumn.Name = "xrTableHeadersDefaultColumn";
            this.xrTableHeadersDefaultColumn.Text = "xrTableHeadersDefaultColumn";
            this.xrTableHeadersDefaultColumn.Weight = 3.4838709677419355D;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(
                new XRControl[] {
                                    this.xrTableHeaders
                                });
            this.PageHeader.HeightF = 40F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.StyleName = "xrPageHeaderStyle";
            // 
            // xrTableDataDefaultColumn
            // 
            this.xrTableDataDefaultColumn.Name = "xrTableDataDefaultColumn";
            this.xrTableDataDefaultColumn.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            this.xrTableDataDefaultColumn.StylePriority.UsePadding = false;
            this.xrTableDataDefaultColumn.Text = "xrTableDataDefaultColumn";
            this.xrTableDataDefaultColumn.Weight = 3D;
            // 
            // xrTableDataDefaultRow
            // 
            this.xrTableDataDefaultRow.Cells.AddRange(
                new XRTableCell[] {
                                      this.xrTableDataDefaultColumn
                                  });
            this.xrTableDataDefaultRow.Name = "xrTableDataDefaultRow";
            this.xrTableDataDefaultRow.Weight = 1D;
            // 
            // xrTableData
            // 
            this.xrTableData.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableData.Name = "xrTableData";
            this.xrTableData.Padding = new PaddingInfo(5, 5, 5, 5, 100F);
            this.xrTableData.Rows.AddRange(
                new XRTableRow[] {
                                     this.xrTableDataDefaultRow
                                 });
            this.xrTableData.SizeF = new SizeF(875F, 635F);
            this.xrTableData.StyleName = "xrTableDataStyle";
            this.xrTableData.StylePriority.UsePadding = false;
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
            this.formattingRule2.Formatting.BorderColor = Color.Transparent;
            this.formattingRule2.Name = "formattingRule2";
            // 
            // XtraReportXLS
            // 
            this.Bands.AddRange(
                new Band[] {
                               this.Detail,
                               this.TopMargin,
                               this.BottomMargin,
                               this.PageHeader,
                               this.PageFooter
                           });
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.FormattingRuleSheet.AddRange(new FormattingRule[] { this.formattingRule1, this.formattingRule2 });
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(125, 100, 50, 25);
            this.Padding = new PaddingInfo(50, 50, 50, 50, 100F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.ReportPrintOptions.DetailCountAtDesignTime = 7;
            this.RequestParameters = false;
            this.Version = "11.2";
            this.StyleSheet.AddRange(new XRControlStyle[] {
                                                        this.EvenStyle,
                                       this.OddStyle,
                                    this.xrPageHeaderStyle,
                                       this.xrPageFooterStyle,
                                       this.xrPageNumberStyle,
                                       this.xrCopyrightStyle,
                                       this.xrTimeStampStyle,
                                       this.xrTableDataStyle,
                                       this.xrTableHeaderStyle,
                                       this.xrPageHeaderRightStyle,
                                    this.xrPageHeaderCenterStyle,
                                    this.xrPageHeaderLeftStyle
                                      });
            this.StyleSheetPath = @"..\..\..\Data\\StyleSheetLavender.repss";
            ((ISupportInitialize)this.xrTableHeaders).EndInit();
            ((ISupportInitialize)this.xrTableData).EndInit();
            ((ISupportInitialize)this).EndInit();
        }
        #endregion
    }
}
