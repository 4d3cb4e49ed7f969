/*
 * Lets an administrator see the farm's current license and replace it with one from an uploaded
 * file or from pasted text. Both import paths work the same way. They decrypt the input, parse it
 * as XML, decrypt five nodes under LD, and check the environment key and the expiry date. On
 * success they show the license details and keep the still-encrypted input in view state. A later
 * Save postback reads that entry, passes it to the database manager, refreshes the license and
 * redraws the summary through LoadCurrentInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
  public partial class LicenseManager : AdminBasePage
  {
    /// <summary>
    /// View state key that carries the encrypted license text from a successful import or
    /// validation to the separate Save postback.
    /// </summary>
    private string VS_IMPORTED_LICENSE = "VS_IMPORTED_LICENSE";

    public override string FeatureKey
    {
      get { return "LicenseManager"; }
    }

    public override void BasePageLoad()
    {
      // Runs only on the first request, so postbacks from the import, validate and save handlers
      // don't undo the panels they set. The page opens on the file-upload input with no imported
      // details shown.
      if (!IsPostBack)
      {
        DxTextEnvironmentKey.Text = CurrentAppManager.FarmKey;
        DxTextWFEServerCount.Text = CurrentAppManager.WFEServerCount.ToString();
        LoadCurrentInfo();

        PanelText.Visible = false;
        PanelFile.Visible = true;
        PanelImportLicense.Visible = false;
      }
    }

    private void LoadCurrentInfo()
    {
     
      // Expiry dates later than this are shown as "Full license" rather than as a date; the import
      // handlers use the same threshold.
      DateTime fullLicenseDate = new DateTime(2998, 12, 31);


      // With no stored key the summary is blanked and only the no-license panel shows; there is
      // nothing to compare the server count against.
      if (string.IsNullOrEmpty(CurrentAppManager.LicenseKey))
      {
          DxTextLicenseKey.Text = "No License";
          DxTextLicenseWFEServerCount.Text = "";

          DxTextLicenseProdExpDate.Text = "";

          PanelNoLicense.Visible = true;
          PanelInvalidWFEServerCount.Visible = false;
  
      }
      else
      {
          // A license for 2 WFE servers in a farm reporting 3 shows the warning; 3 against 3 does
          // not.
          if (CurrentAppManager.LicenseWFECount < CurrentAppManager.WFEServerCount)
          {
              PanelInvalidWFEServerCount.Visible = true;
          }
          else
          {
              PanelInvalidWFEServerCount.Visible = false;
          }

          DxTextLicenseKey.Text = CurrentAppManager.LicenseKey;
          DxTextLicenseWFEServerCount.Text = CurrentAppManager.LicenseWFECount.ToString();

          // SqlDateTime.MinValue (1 January 1753) is treated as no stored date and shown blank.
          if (CurrentAppManager.LicenseProdExpDate == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
          {
              DxTextLicenseProdExpDate.Text = "";
          }
          else if (CurrentAppManager.LicenseProdExpDate > fullLicenseDate)
          {
              DxTextLicenseProdExpDate.Text = "Full license";
          }
          else
          {
              DxTextLicenseProdExpDate.Text = CurrentAppManager.LicenseProdExpDate.ToShortDateString();
          }

          PanelNoLicense.Visible = false; 
      }
    }

    // Selected Import method
    protected void DxRadioFile_CheckedChanged(object sender, EventArgs e)
    {
      // Error labels are cleared only when this radio becomes checked. The else branch mirrors
      // DxRadioText_CheckedChanged, so either event leaves one input panel visible.
      if (DxRadioFile.Checked)
      {
        //Clear any error message
        DxLabelImportError.Text = "";
        DxLabelValidateError.Text = "";

        PanelText.Visible = false;
        PanelFile.Visible = true;
      }
      else
      {
        PanelText.Visible = true;
        PanelFile.Visible = false;
      }
    }

    // Selected Validate method
    protected void DxRadioText_CheckedChanged(object sender, EventArgs e)
    {
      if (DxRadioText.Checked)
      {
         //Clear any error message
        DxLabelImportError.Text = "";
        DxLabelValidateError.Text = "";
        
        PanelText.Visible = true;
        PanelFile.Visible = false;
      }
      else
      {
        PanelText.Visible = false;
        PanelFile.Visible = true;
      }
    }

    // User clicked Import Button
    protected void DxButtonImport_Click(object sender, EventArgs e)
    {
      try
      {
        DateTime fullLicenseDate = new DateTime(2998, 12, 31);

        //Clear Error Messages
        DxLabelImportError.Text = "";
        // Save and the details panel are turned off first and come back only when every check
        // below passes.
        DxButtonSave.Enabled = false;
        PanelImportLicense.Visible = false;

        byte[] uploadedFile;
        ASCIIEncoding asciiConv=new ASCIIEncoding();
        string fileContent;
        // Any exception from here on, from reading the upload, decrypting, parsing or converting,
        // ends in the catch with the generic not-valid message.
        uploadedFile = DxUploadControlLicenseFile.UploadedFiles[0].FileBytes;
        fileContent = asciiConv.GetString(uploadedFile);

        // Decrypt license file
        string fileContentDecrypted = CryptoUtils.Decrypt(fileContent);

        // LoadXml throws if the decrypted text isn't well-formed XML.
        XmlDocument xmlLicense = new XmlDocument();
        xmlLicense.LoadXml(fileContentDecrypted);

        // Extract license file encrypted data
        string fileEnvKey = xmlLicense.GetNodeStringValue("LD/FK");
        string fileServerCount = xmlLicense.GetNodeStringValue("LD/SC");
        string fileMaintExpDate = xmlLicense.GetNodeStringValue("LD/MD");
        string fileProdExpDate = xmlLicense.GetNodeStringValue("LD/XD");
        string fileEmail = xmlLicense.GetNodeStringValue("LD/EM");

        // Decrypt license file data
        string env1 = CryptoUtils.Decrypt(fileEnvKey);
        // Each node value is encrypted on its own, apart from the file as a whole, so it is
        // decrypted a second time.
        string servers1 = CryptoUtils.Decrypt(fileServerCount);
        string mtDate1 = CryptoUtils.Decrypt(fileMaintExpDate);
        string xpDate1 = CryptoUtils.Decrypt(fileProdExpDate);
        string email1 = CryptoUtils.Decrypt(fileEmail);

        // Convert to appropiate types
        string licEnvKey = env1;
        // Dates are held as DateTime tick counts: each string is parsed to a long and passed to
        // DateTime(long). A non-numeric value throws FormatException, and the server count must
        // parse as an int in the same way.
        int licServerCount = Convert.ToInt32(servers1);
        DateTime licMaintExpDate = new DateTime(Convert.ToInt64 (mtDate1));
        DateTime licProdExpDate = new DateTime(Convert.ToInt64 (xpDate1));
        string licEmail = email1;


        // Check if licensed environment key matches the current environment key
        if (CurrentAppManager.FarmKey.Equals(licEnvKey))
        {
          // Check if not expired
          if (licProdExpDate < DateTime.Now)
          {
            // The environment match is checked first, then expiry against the server clock. An
            // expired license only sets error text, so Save stays disabled and nothing goes into
            // view state.
            DxLabelImportError.Text = string.Format("This license file expired on {0}." + "<br/>" +
                "Please contect Melretro if you think this is an error.", licProdExpDate.ToShortDateString());

          }
          else
          {
             // Save license data in case the user clicked Save action
              ViewState.Add(VS_IMPORTED_LICENSE, fileContent);  

              // The view state entry holds fileContent, the text as uploaded rather than the
              // decrypted XML, so Save stores what was imported.
              DxLabelImportedEnvKey.Text = licEnvKey;
              DxLabelImportedServerCount.Text = licServerCount.ToString();
              DxLabelImportedEmail.Text = licEmail;
              
              // A date in the year 3000 shows "Full license"; one in 2030 shows as a short date.
              if (licMaintExpDate > fullLicenseDate)
              {
                  DxLabelImportedMaintExpDate.Text = "Full license";
              }
              else
              {
                  DxLabelImportedMaintExpDate.Text = licMaintExpDate.ToShortDateString();
              }

              if (licProdExpDate > fullLicenseDate)
              {
                  DxLabelImportedProdExpDate.Text = "Full license";
              }
              else
              {
                  DxLabelImportedProdExpDate.Text = licProdExpDate.ToShortDateString();
              }

            // Enable save button
            DxButtonSave.Enabled = true;

            //Show licensed data panel
            PanelImportLicense.Visible = true;

          }

        }
        else
        {
          DxLabelImportError.Text = string.Format("This license file is for environment {0}." + "<br/>" +
                    "Your environment is {1}." + "<br/>" + "Please contect Melretro if you think this is an error.", licEnvKey, CurrentAppManager.FarmKey);
        }


      }
      catch (Exception expE)
      {

        // Message and stack trace are logged as two entries, while the user sees one generic
        // message whichever step failed.
        ErrorManager.LogError("Error adding license file, Message: " + expE.Message);
        ErrorManager.LogError("Error adding license file, Stack Trace: " + expE.StackTrace);

        DxLabelImportError.Text = "The file could not be imported. The file is not a valid license file or the file does not exist.";
      }

    }

    // Validate license key
    protected void DxButtonValidate_Click(object sender, EventArgs e)
    {
      // Same pipeline as DxButtonImport_Click, but the encrypted license comes from the text box
      // and errors go to DxLabelValidateError.
      try
      {
        DateTime fullLicenseDate = new DateTime(2998, 12, 31);

        //Clear Error Messages
        DxLabelValidateError.Text = "";
        DxButtonSave.Enabled = false;
        PanelImportLicense.Visible = false;

        string fileContent;
        // The text is used exactly as entered and is what gets stored in view state on success.
        fileContent = TextLicenseKey.Text;



        // Decrypt license file
        string fileContentDecrypted = CryptoUtils.Decrypt(fileContent);

        XmlDocument xmlLicense = new XmlDocument();
        xmlLicense.LoadXml(fileContentDecrypted);

        // Extract license file encrypted data
        string fileEnvKey = xmlLicense.GetNodeStringValue("LD/FK");
        string fileServerCount = xmlLicense.GetNodeStringValue("LD/SC");
        string fileMaintExpDate = xmlLicense.GetNodeStringValue("LD/MD");
        string fileProdExpDate = xmlLicense.GetNodeStringValue("LD/XD");
        string fileEmail = xmlLicense.GetNodeStringValue("LD/EM");

        // Decrypt license file data
        string env1 = CryptoUtils.Decrypt(fileEnvKey);
        string servers1 = CryptoUtils.Decrypt(fileServerCount);
        string mtDate1 = CryptoUtils.Decrypt(fileMaintExpDate);
        string xpDate1 = CryptoUtils.Decrypt(fileProdExpDate);
        string email1 = CryptoUtils.Decrypt(fileEmail);

        // Convert to appropiate types
        string licEnvKey = env1;
        int licServerCount = Convert.ToInt32(servers1);
        DateTime licMaintExpDate = new DateTime(Convert.ToInt64(mtDate1));
        DateTime licProdExpDate = new DateTime(Convert.ToInt64(xpDate1));
        string licEmail = email1;


        // Check if licensed environment key matches the current environment key
        if (CurrentAppManager.FarmKey.Equals(licEnvKey))
        {
            // Check if not expired
            if (licProdExpDate < DateTime.Now)
            {
                DxLabelValidateError.Text = string.Format("This license key expired on {0}." + "<br/>" +
                    "Please contect Melretro if you think this is an error.", licProdExpDate.ToShortDateString());
            }
            else
            {
                // Save license data in case the user clicked Save action
                ViewState.Add(VS_IMPORTED_LICENSE, fileContent);

                DxLabelImportedEnvKey.Text = licEnvKey;
                DxLabelImportedServerCount.Text = licServerCount.ToString();
                DxLabelImportedEmail.Text = licEmail;

                if (licMaintExpDate > fullLicenseDate)
                {
                    DxLabelImportedMaintExpDate.Text = "Full license";
                }
                else
                {
                    DxLabelImportedMaintExpDate.Text = licMaintExpDate.ToShortDateString();
                }

                if (licProdExpDate > fullLicenseDate)
                {
                    DxLabelImportedProdExpDate.Text = "Full license";
                }
                else
                {
                    DxLabelImportedProdExpDate.Text = licProdExpDate.ToShortDateString();
                }

                // Enable save button
                DxButtonSave.Enabled = true;

                //Show licensed data panel
                PanelImportLicense.Visible = true;
            }
        }
        else
        {
            DxLabelValidateError.Text = string.Format("This license key is for environment {0}." + "<br/>" +
                        "Your environment is {1}." + "<br/>" + "Please contect Melretro if you think this is an error.", licEnvKey, CurrentAppManager.FarmKey);
        }


      }
      catch (Exception expE)
      {
          ErrorManager.LogError("Error adding license key, Message: " + expE.Message);
          ErrorManager.LogError("Error adding license key, Stack Trace: " + expE.StackTrace);

          // The message comes from the page's resource strings, formatted with the application
          // name.
          DxLabelValidateError.Text = String.Format(Assets.Resources.LicenseManager.ImportedLicenseInvalidErrorMessage, StaticStrings.ApplicationName);
      }

    }

    // User clicked Save button
    protected void DxButtonSave_Click(object sender, EventArgs e)
    {

      // Null when no import or validation has put an entry in this page's view state, which leads
      // to the error branch.
      string importedLicData = (string)ViewState[VS_IMPORTED_LICENSE];

      // The pasted key box is cleared on every Save, whether or not saving works.
      TextLicenseKey.Text = "";

      if (importedLicData != null)
      {
        try
        {
          CurrentAppManager.SPEMDatabaseManager.UpdateLicenseData(importedLicData);

          // Required to refresh info
          CurrentAppManager.RefreshLicense();

          //Disable save button
          DxButtonSave.Enabled = false;
          //Show licensed data panel
          PanelImportLicense.Visible = false;

          // Comes after RefreshLicense because it redraws the summary from CurrentAppManager's
          // license properties.
          LoadCurrentInfo();
        }
        catch (Exception expS)
        {
          // This handler leaves Save, the details panel and the view state entry as they were, so
          // Save can be tried again.
          DxLabelSaveError.Text = string.Format("Error saving license data. {0}", expS.Message);
        }
      }
      else
      {
        DxLabelSaveError.Text = "Error saving license data. Cannot find license data.";
      }

    }

    // Cancel button clicked
    protected void DxButtonCancel_Click(object sender, EventArgs e)
    {
      // Leaves the page; an imported license that was not saved is never stored.
      RedirectToSite();
    }
  }
}
