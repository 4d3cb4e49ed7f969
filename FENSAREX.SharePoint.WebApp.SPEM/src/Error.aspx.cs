/*
 * Fills the error page's title and message labels from the request. A positive ErrorID loads a
 * stored error record through the database manager; otherwise an ErrorMessage parameter or a
 * resource fallback is shown under a generic application-error title. Any exception while doing
 * this is turned into that generic title plus the exception's message.
 */
using System;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.Assets;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Error : ErrorBasePage
    {
		public override String FeatureKey
        {
			get { return "Error"; }
        }

        public override void BasePageLoad()
        {
            try
            {
                try
                {
                    var eErrorID = Request.Params["ErrorID"];					
					var eErrorIDInt = -1;
					// TryParse leaves the value at 0 when parsing fails, so a missing or
					// non-numeric ErrorID takes the else branch just like "0" or "-5"; for example
					// "42" reaches the database lookup.
					int.TryParse(eErrorID, out eErrorIDInt);

					if (eErrorIDInt > 0)
					{
						var eError = CurrentAppManager.SPEMDatabaseManager.GetError(eErrorIDInt);
						DxLabelErrorTitle.Text = eError.Source.Replace("SPEM", StaticStrings.ApplicationName);
						DxLabelErrorMessage.Text = eError.Message;

					}
					else
					{
						var eErrorMessage = Request.Params["ErrorMessage"];

						if (eErrorMessage == null)
							DxLabelErrorMessage.Text = Assets.Resources.Error.UnspecifiedError;
						else
						{
							// The caller-supplied message is shown HTML-encoded, so any markup in
							// it appears as text; the stored-error branch above does not set this.
							DxLabelErrorMessage.EncodeHtml = true;
                            DxLabelErrorMessage.Text = eErrorMessage;
						}

						DxLabelErrorTitle.Text = String.Format(Assets.Resources.Error.ApplicationErrorFormat, StaticStrings.ApplicationName);
					}                    
                }
                catch (Exception exError)
                {
                    DxLabelErrorTitle.Text = String.Format(Assets.Resources.Error.ApplicationErrorFormat, StaticStrings.ApplicationName);
                    DxLabelErrorMessage.Text = String.Format(Assets.Resources.Error.UnexpectedExceptionMessageFormat, exError.Message);
                }
            }
            catch (Exception exError)
            {
                DxLabelErrorTitle.Text = String.Format(Assets.Resources.Error.ApplicationErrorFormat, StaticStrings.ApplicationName);
                DxLabelErrorMessage.Text = String.Format(Assets.Resources.Error.UnexpectedExceptionMessageFormat, exError.Message);
            }
        }
    }
}
