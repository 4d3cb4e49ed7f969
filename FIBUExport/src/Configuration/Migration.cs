/*
 * Runs one-way configuration upgrades, one step per MigrationTask value, with the stored
 * Settings.MigrationStatus marking the last step passed. GetTask walks the enum values in
 * ascending order, picks the first one above the stored status, writes it back as the new status
 * and returns it only if that step has work to do; otherwise it recurses to the next step. DoTask
 * then edits the booking rules, templates or required products for that task and saves them.
 * Callers are expected to alternate GetTask and DoTask until GetTask returns None.
 */
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Configuration.TemplateFolder;
using System;
using System.Linq;

namespace FIBUExport.Configuration
{
    public class Migration
    {
        /// <summary>
        /// Enum.GetValues returns values sorted by their numeric value, so Last() is the highest
        /// task; it is computed once when the type is first used.
        /// </summary>
        private static MigrationTask latestMigrationTask = Enum.GetValues(typeof(MigrationTask)).OfType<MigrationTask>().Last();
        public static MigrationTask GetTask()
        {
            // A stored status equal to the highest task means every migration has run.
            if (latestMigrationTask == (MigrationTask)FibuSyncConfiguration.Instance.Settings.MigrationStatus)
            {
                return MigrationTask.None;
            }
            
            bool required = false;
            MigrationTask task = MigrationTask.None;
            foreach (MigrationTask nextTask in Enum.GetValues(typeof(MigrationTask)))
            {
                // The first value above the stored status is the next pending step; if the status
                // is already past every value, task stays None.
                if (FibuSyncConfiguration.Instance.Settings.MigrationStatus < (int)nextTask)
                {
                    task = nextTask;
                    break;
                }
            }

            // UpdatePMSLastSequences is never reported as required here, so it is only recorded as
            // passed and DoTask is not asked to run it.
            if(task != MigrationTask.UpdatePMSLastSequences)
            {
                if(task == MigrationTask.ReplaceAdunoCUPProductId)
                {
                    // The product swap is needed only when both products with ids 1247 and 1286
                    // exist and some EFT booking rule still uses 1247; otherwise the step is
                    // skipped.
                    Product oldProduct = FibuSyncConfiguration.Instance.ProductPool.getProductById(1247);
                    Product newProduct = FibuSyncConfiguration.Instance.ProductPool.getProductById(1286);
                    if(oldProduct != null && newProduct != null)
                    {
                        if (FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules.FirstOrDefault(x => x.ProductIds.Contains(1247)) != null){
                            required = true;
                        }
                    }
                }else{
                    required = true;
                }
            }

            // The status is advanced before returning, even for a skipped step, so a skipped step
            // is not visited again and the recursive call starts from the next value.
            FibuSyncConfiguration.Instance.Settings.MigrationStatus = (int)task;
            if (required)
            {
                return task;
            }
            // Each pass raises the status to a strictly higher value, so the recursion ends once
            // the highest task is reached and the check at the top returns None.
            return GetTask();
        }

        /// <summary>
        /// Returns true when the task changed something that was saved; None does nothing and
        /// returns false.
        /// </summary>
        public static bool DoTask(MigrationTask task)
        {
            if (task == MigrationTask.None)
            {
                return false;
            }
            
            bool doSerializeGlobalSettingsConfig = false;
            bool doSerializeRootSettingsConfig = false;
            switch (task)
            {
                case MigrationTask.SixPaymentServices:

                    foreach (SwiftBookingRule r in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
                    {
                        foreach (SwiftBookingFilter f in r.SwiftBookingFilters)
                        {
                            // Both checks run on the upper-cased value, and filters that already
                            // mention the new name are left alone, so a second run does not
                            // rewrite them again.
                            if (f.Value.ToUpper().Contains("MULTIPAY") && !f.Value.ToUpper().Contains("SIX PAYMENT SERVICES"))
                            {
                                // The match runs on the upper-cased value, so the stored filter
                                // becomes upper case; for example "MULTIPAY" becomes
                                // "(MULTIPAY)|(SIX PAYMENT SERVICES)" and "MULTIPAY AG" becomes
                                // "(MULTIPAY AG)|(SIX PAYMENT SERVICES)".
                                f.Value = System.Text.RegularExpressions.Regex.Replace(
                                    f.Value.ToUpper(), @"(.*)(SIX )?(MULTIPAY)( AG)?(.*)", "$1($2$3$4)|(SIX PAYMENT SERVICES)$5");
                                f.Operator = "7C1E5E77-AE48-4ecc-B08D-556C0FBA2855";
                                doSerializeGlobalSettingsConfig = true;
                            }
                        }
                    }

                    break;

                case MigrationTask.UpdateRuleTemplates:

                    // Template names are compared upper-cased, so any casing of the old names
                    // matches.
                    foreach (PatternTemplate t in FibuSyncConfiguration.Instance.TemplatePool.PatternTemplates)
                    {
                        string templateName = t.Name.ToUpper();
                        foreach (PatternDataField f in t.DataFieldPool.DataFields)
                        {
                            // The type GUID is lower-cased to match the lower-case literal used in
                            // the comparisons below.
                            string dataTypeId = f.DataTypeGuid.ToString().ToLower();
                            if (templateName == "REKA")
                            {
                                // The rename sits inside the field loop, so a template without
                                // data fields is neither renamed nor marked for saving.
                                doSerializeGlobalSettingsConfig = true;
                                //rename Template to "Reka"
                                t.Name = "Reka";
                                //Update "Kommission" and "Brutto" fields (ignore all other fields)
                                if (f.Alias == "Kommission")
                                {
                                    f.RegExValue = @"KOMM. *:? *[0-9]*\.[0-9]+";
                                }
                                else if (f.Alias == "Brutto")
                                {
                                    f.RegExValue = @"BRUTTO. *:? *[0-9]*\.[0-9]+";
                                }
                            }
                            else if (templateName == "SIX MULTIPAY" || templateName == "SIX PAYMENT SERVICES")
                            {
                                doSerializeGlobalSettingsConfig = true;
                                //rename Template to "SIX Payment Services"
                                t.Name = "SIX Payment Services";
                                // String.Replace is case-sensitive, so only the exact text "Six
                                // Multipay" in the description is changed.
                                t.Description = t.Description.Replace("Six Multipay", "SIX Payment Services");

                                //Update Date field
                                if (dataTypeId == "a776e85c-3ca7-4e00-9196-46c27fdf1587") //DateType
                                {
                                    f.RegExValue = @"DAT:?[0-3][0-9]\.[0-1][0-9]\.2[0-9]{3}";
                                }
                                //Update "Kommission" and "Brutto" fields (ignore all other fields)
                                else if (f.Alias == "Brutto") //DecimalType
                                {
                                    // The lookahead requires "NR" somewhere after the number
                                    // without making it part of the match.
                                    f.RegExValue = @"[0-9]+\.[0-9]+(?=.*NR)"; //Price behind merchant number
                                }
                                else if (f.Alias == "Kommission") //DecimalType
                                {
                                    // The match runs from "KOM" through the number and must be
                                    // followed later by "/DAT", which is not included in the
                                    // match.
                                    f.RegExValue = @"KOM.*[0-9]+\.[0-9]+(?=.*/DAT)"; //Price between 'KOM' and 'Date'
                                }
                            }
                            else if (templateName == "SWISSCARD")
                            {
                                doSerializeGlobalSettingsConfig = true;
                                //rename Template to "Swisscard"
                                t.Name = "Swisscard";
                                //Update Date field
                                if (dataTypeId == "a776e85c-3ca7-4e00-9196-46c27fdf1587") //DateType
                                {
                                    // The three groups each capture two digits with optional
                                    // slashes between them, e.g. "REF.DAT. 12 010223" yields 01,
                                    // 02 and 23; the text after '#' refers to those groups.
                                    f.RegExValue = @"REF.DAT. *\d* *([0-9]{2})/?([0-9]{2})/?([0-9]{2})#$1/$2/$3";
                                }
                                //Update "Commission" and "Brutto" fields (ignore all other fields)
                                else if (f.Alias == "Brutto") //DecimalType
                                {
                                    // Accepts BRUTTO, BRUTO, BRUTT or BRUT, and commas in the
                                    // integer part, e.g. "BRUTTO 1,234.50".
                                    f.RegExValue = @"BRUTT?O? *[0-9\,]+\.[0-9]+";
                                }
                                else if (f.Alias == "Kommission") //DecimalType
                                {
                                    f.RegExValue = @"(KOMMISSION|COMMISSION) *[0-9\,]+\.[0-9]+";
                                }
                            }
                        }
                    }

                    break;

                case MigrationTask.ReplaceAdunoCUPProductId:
                    // GetTask returns this task only when both products exist, which the
                    // oldProduct.ProductId access further down relies on.
                    Product oldProduct = FibuSyncConfiguration.Instance.ProductPool.getProductById(1247);
                    Product newProduct = FibuSyncConfiguration.Instance.ProductPool.getProductById(1286);
                    foreach (EFTBookingRule r in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
                    {
                        // Every rule whose replaceProduct call returns true marks the global
                        // configuration for saving.
                        if (r.replaceProduct(oldProduct, newProduct))
                        {
                            doSerializeGlobalSettingsConfig = true;
                        }
                    }
                    //'required extra products'
                    Product requiredProductForDeletion = FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiredProducts.OfType<Product>().FirstOrDefault(x => x.ProductId == oldProduct.ProductId);
                    if(requiredProductForDeletion != null)
                    {
                        // The old product is swapped for the new one in the required products
                        // list, and that change belongs to the root settings, not the global
                        // configuration.
                        FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiredProducts.Remove(requiredProductForDeletion);
                        FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiredProducts.Add(newProduct);
                        doSerializeRootSettingsConfig = true;
                    }
                    break;

                case MigrationTask.UpdateSwiftRuleFilter:

                    // make sure data is loaded
                    var bookingRules = FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules;
                    foreach (SwiftBookingRule r in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
                    {
                        foreach (SwiftBookingFilter f in r.SwiftBookingFilters)
                        {
                            if (f.PropertyName == "FormattedAmount")
                            {
                                f.PropertyName = "DecimalAmount";
                            }
                        }
                    }
                    // This task saves the global configuration even when no filter had to be
                    // renamed.
                    doSerializeGlobalSettingsConfig = true;
                    break;
            }

            // When no global save happens, the highest task still triggers a settings save, so the
            // final MigrationStatus gets written even if that step changed nothing.
            if (doSerializeGlobalSettingsConfig)
            {
                FibuSyncConfiguration.Instance.serialize();
            }
            else if (doSerializeRootSettingsConfig || task == latestMigrationTask)
            {
                FibuSyncConfiguration.Instance.serializeSettings();
            }

            return doSerializeGlobalSettingsConfig || doSerializeRootSettingsConfig;
        }
    }
}
