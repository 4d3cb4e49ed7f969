namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
  public partial class LicenseManager
  {
    protected global::System.Web.UI.WebControls.Panel PanelNoLicense;
    protected global::System.Web.UI.WebControls.Panel PanelInvalidWFEServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelEnvironmentKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextEnvironmentKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelWFEServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextWFEServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseWFEServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseWFEServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelProdExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseProdExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioFile;
    protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton DxRadioText;
    protected global::System.Web.UI.WebControls.Panel PanelFile;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseFile;
    protected global::DevExpress.Web.ASPxUploadControl.ASPxUploadControl DxUploadControlLicenseFile;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelFileError;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonImport;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportError;
    protected global::System.Web.UI.WebControls.Panel PanelText;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseText;
    protected global::System.Web.UI.WebControls.TextBox TextLicenseKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonValidate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelValidateError;
    protected global::System.Web.UI.WebControls.Panel PanelImportLicense;
    protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelLicenseDetails;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTempEnvKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportedEnvKey;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTempServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportedServerCount;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTempEmail;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportedEmail;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTempMaintExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportedMaintExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTempProdExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelImportedProdExpDate;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSaveError;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonSave;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
  }
}
