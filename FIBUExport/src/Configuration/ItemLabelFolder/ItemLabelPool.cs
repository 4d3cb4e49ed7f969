/*
 * Stores the item labels and keeps the booking rules consistent with them. Lookups and uniqueness
 * checks compare names without regard to case, after trimming. Removing a label also clears it
 * from the EFT, ESR, Swift and CSV booking rules in the shared FibuSyncConfiguration.Instance, and
 * IsItemLabelInUse scans those same four rule sets. GetHTMLOverview renders the labels, sorted by
 * name, as an HTML table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using FIBUExport.Resources;
using FIBUExport.Common;

namespace FIBUExport.Configuration.ItemLabelFolder
{
    /// <summary>
    /// Pool of item label configuration items<br />
    /// </summary>
    [XmlRoot("ItemLabelPool")]
    public class ItemLabelPool : IHTMLOverview
    {
        /// <summary>
        /// Serialized as repeated ItemLabel elements through the ItemLabels property.
        /// </summary>
        private List<ItemLabel> itemLabels;

        #region constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public ItemLabelPool()
        {
            this.itemLabels = new List<ItemLabel>();
        }

        #endregion constructor

        #region functional methods

        /// <summary>
        /// Linear scan that returns the first label with this Guid, or null.
        /// </summary>
        public ItemLabel GetItemLabelByGuid(Guid guid)
        {
            foreach (ItemLabel itemLabel in this.itemLabels)
            {
                if (itemLabel.Guid.Equals(guid))
                {
                    return itemLabel;
                }
            }
            return null;
        }
        public ItemLabel GetItemLabelByName(String name)
        {
            foreach (ItemLabel itemLabel in this.itemLabels)
            {
                // The name is uppercased and trimmed so it matches NameUp regardless of case or
                // surrounding spaces; null when absent.
                if (itemLabel.NameUp.Equals(name.ToUpper().Trim()))
                {
                    return itemLabel;
                }
            }
            return null;
        }

        public void Add(ItemLabel itemLabel)
        {
            this.itemLabels.Add(itemLabel);
        }

        /// <summary>
        /// The label leaves the pool first, and then every rule that still points to it gets null,
        /// so those rules no longer reference a label missing from the pool. ItemLabel does not
        /// override Equals, so only rules holding this very instance are cleared.
        /// </summary>
        public void Remove(ItemLabel itemLabel)
        {
            this.itemLabels.Remove(itemLabel);

            foreach (FIBUExport.Configuration.Export.EFT.EFTBookingRule rule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(rule.ItemLabel))
                {
                    rule.ItemLabel = null;
                }
            }
            foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule rule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(rule.ItemLabel))
                {
                    rule.ItemLabel = null;
                }
            }
            foreach (FIBUExport.Configuration.Export.Swift.SwiftBookingRule rule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(rule.ItemLabel))
                {
                    rule.ItemLabel = null;
                }
            }
            foreach (FIBUExport.Configuration.Export.CSV.CSVBookingRule rule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(rule.ItemLabel))
                {
                    rule.ItemLabel = null;
                }
            }
        }

        public void Remove(Guid guid)
        {
            // Resolves the guid first and then runs the full removal, including clearing the label
            // from the booking rules.
            this.Remove(this.GetItemLabelByGuid(guid));
        }

        /// <summary>
        /// For a new name: returns false as soon as any existing name matches the trimmed,
        /// uppercased candidate.
        /// </summary>
        public bool IsItemLabelUnique(string name)
        {
            foreach (ItemLabel itemLabel in this.itemLabels)
            {
                if (itemLabel.NameUp.Equals(name.ToUpper().Trim()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For a rename: the label currently named currentName is skipped, so keeping its own name
        /// passes. Example: with labels "Rent" and "Fees", renaming "Rent" to "rent" returns true
        /// because Rent is skipped. Renaming it to "Fees" returns false.
        /// </summary>
        public bool IsItemLabelUnique(string name, string currentName)
        {
            foreach (ItemLabel itemLabel in this.itemLabels)
            {
                if (!itemLabel.NameUp.Equals(currentName.ToUpper().Trim()) &&
                    itemLabel.NameUp.Equals(name.ToUpper().Trim()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the EFT, ESR, Swift and CSV rules in that order and stops at the first rule whose
        /// ItemLabel is this instance.
        /// </summary>
        public bool IsItemLabelInUse(ItemLabel itemLabel)
        {
            foreach (FIBUExport.Configuration.Export.EFT.EFTBookingRule eftRule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(eftRule.ItemLabel))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule esrRule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(esrRule.ItemLabel))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.Swift.SwiftBookingRule swiftRule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(swiftRule.ItemLabel))
                {
                    return true;
                }
            }
            foreach (FIBUExport.Configuration.Export.CSV.CSVBookingRule csvRule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
            {
                if (itemLabel.Equals(csvRule.ItemLabel))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion functional methods

        /// <summary>
        /// item labels
        /// </summary>
        [XmlElement("ItemLabel", Type = typeof(ItemLabel))]
        public List<ItemLabel> ItemLabels
        {
            get { return itemLabels; }
            set { this.itemLabels = value; }
        }

        #region IHTMLOverview Members

        public string GetHTMLOverview()
        {
            StringBuilder html = new StringBuilder();
            // Sorts the stored list in place by name through ItemLabel.CompareTo, so ItemLabels
            // keeps this order after the call.
            this.ItemLabels.Sort();

            html.AppendLine(String.Format("<div class=header>{0}</div>",
                                          Resource.GetString("S836")));
      
            html.AppendLine("<table>"); // start table

            html.AppendLine("<tr>");

            // The three headers are name, description and colour, the same labels ItemLabel uses
            // for its own overview, in the order of the cells written per row.
            html.AppendLine(String.Format("<th>{0}</th><th>{1}</th><th>{2}</th>",
                                          Resource.GetString("S130"),
                                          Resource.GetString("S190"),
                                          Resource.GetString("S803")));
            html.AppendLine("</tr>");
            foreach (ItemLabel f in this.ItemLabels)
            {
                html.AppendLine("<tr>");
                html.AppendLine(String.Format("<td class=row1>{0}</td>", f.Name));
                html.AppendLine(String.Format("<td>{0}</td>", f.Description));
               
                // Only R, G and B go into the CSS rgb() swatch, so the alpha of the stored colour
                // has no effect here.
                html.AppendLine(
                    String.Format("<td style='background-color:rgb({0}, {1}, {2})'>&nbsp;&nbsp;</td>",
                    f.ItemLabelColor.R, f.ItemLabelColor.G, f.ItemLabelColor.B));
                html.AppendLine("</tr>");
            }

            html.AppendLine("</table>"); // end table

            return html.ToString();
        }

        #endregion
    }
}
