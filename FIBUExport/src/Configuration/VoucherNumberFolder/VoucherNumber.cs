/*
 * Defines a named voucher number that counts up from a start value, and a pool that holds such
 * numbers for XML storage. getNextValue finds the first run of digits in the current value, adds
 * one and writes it back with the same zero padding; reset returns to the start value. The pool
 * keeps its entries in an ArrayList serialized as repeated VoucherNumber elements. It finds
 * entries by id or by trimmed name, and checks whether the global configuration's booking rules
 * refer to a given entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace FIBUExport.Configuration.VoucherNumberFolder
{
    /// <summary>
    /// Voucher number class
    /// </summary>
    public class VoucherNumber
    {
        #region Constructor
        /// <summary>
        /// Starts with a new id and empty start and current values. getNextValue on an empty
        /// current value throws, because there are no digits to parse.
        /// </summary>
        public VoucherNumber()
        {
            this.id = Guid.NewGuid();            
            StartValue = string.Empty;
            CurrentValue = string.Empty;
        }
        #endregion 


        #region public Properties

        [XmlAttribute("Id")]
        public string Id
        {
            // The Guid is exposed as a string in its default lowercase hyphenated form. The setter
            // throws FormatException on text that is not a Guid.
            get { return this.id.ToString(); }
            set { this.id = new Guid(value); }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        /// <value>The start value.</value>
        [XmlAttribute("startvalue")]
        public string StartValue { get; set; }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>The current value.</value>
        [XmlAttribute("currentvalue")]
        public string CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets the start value transformation.
        /// </summary>
        /// <value>The start value transformation.</value>
        public string StartValueTransformation { get; set; }

        /// <summary>
        /// The first run of digits in CurrentValue, or an empty string when there is none:
        /// 'RE-0042/7' gives '0042'.
        /// </summary>
        private string CurrentNumber
        {
            get { return Regex.Match(CurrentValue, @"\d+").Value; }
        }

        #endregion 


        #region public Methods

        /// <summary>
        /// Gets the next value.
        /// </summary>
        /// <returns></returns>
        public string getNextValue()
        {
            // Get number
            string numberValue = CurrentNumber;
            // Parse long
            long numberLong = long.Parse(numberValue) + 1;
            // Set current value
            CurrentValue = CurrentValue.Replace(numberValue, string.Format("{0:D" + numberValue.Length.ToString() + "}", numberLong));
            // CurrentValue was advanced above. With 'RE-0099', the digits '0099' become 100,
            // padded to four digits, giving 'RE-0100'. Padding never truncates, so 'RE-99' becomes
            // 'RE-100'. The digits must be present and fit in a long, or long.Parse throws.
            return CurrentValue;
        }

        /// <summary>
        /// Reset the current voucher number to its StartValue.
        /// </summary>
        public void reset()
        {
            // Restores the start value, so the next getNextValue continues from the digits in
            // StartValue.
            CurrentValue = StartValue;
        }
        #endregion

        #region private Members        
        private string name;
        private Guid id;
        #endregion
    }

    [XmlRoot("VoucherNumberPool")]
    public class VoucherNumberPool
    {
        #region Constructor
        public VoucherNumberPool()
        {
            voucherNumbers = new ArrayList();
        }
        #endregion


        #region public Methods
        public void AddVoucherNumber(VoucherNumber voucherNumber)
        {
            // VoucherNumber does not override Equals, so Contains compares references. The same
            // object is never added twice, but two separate objects with equal values are both
            // added.
            if (!voucherNumbers.Contains(voucherNumber))
            {
                voucherNumbers.Add(voucherNumber);
            }
        }

        public void RemoveVoucherNumber(VoucherNumber voucherNumber)
        {
            // Removes the first reference-equal entry; an absent entry is ignored.
            voucherNumbers.Remove(voucherNumber);
        }
        #endregion 


        #region public Properties
        /// <summary>
        /// Each entry is written as a VoucherNumber element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("VoucherNumber", Type = typeof(VoucherNumber))]
        public ArrayList VoucherNumbers
        {
            get { return this.voucherNumbers; }
            set { this.voucherNumbers = value; }
        }
        #endregion 


        #region public Methods
        public void clearVoucherNumbers()
        {
            this.voucherNumbers.Clear();
        }

        /// <summary>
        /// Compares against the string form of each id, which is lowercase, so an uppercase Guid
        /// string finds nothing. Returns null when there is no match.
        /// </summary>
        public VoucherNumber GetByGuid(string id)
        {
            foreach (VoucherNumber voucherNumber in voucherNumbers)
            {
                if (voucherNumber.Id.Equals(id))
                {
                    return voucherNumber;
                }
            }
            return null;
        }

        /// <summary>
        /// Both sides are trimmed before a case-sensitive comparison; the first match wins, and
        /// null means none was found. Neither the argument nor any entry's name may be null.
        /// </summary>
        public VoucherNumber GetByName(string name)
        {
            foreach (VoucherNumber voucherNumber in voucherNumbers)
            {
                if (voucherNumber.Name.Trim().Equals(name.Trim()))
                {
                    return voucherNumber;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the EFT, ESR, Swift and CSV booking rules of FibuSyncConfiguration.Instance and
        /// returns true at the first rule that holds this same object. Without an Equals override,
        /// this is a reference comparison.
        /// </summary>
        public bool IsVoucherNumberInRule(VoucherNumber voucherNumber)
        {
            foreach (FIBUExport.Configuration.Export.EFT.EFTBookingRule EFTBookingRule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
            {
                if (voucherNumber.Equals(EFTBookingRule.VoucherNumber))
                {
                    return true;
                }
            }

            foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule ESRBookingRule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
            {
                if (voucherNumber.Equals(ESRBookingRule.VoucherNumber))
                {
                    return true;
                }
            }

            foreach (FIBUExport.Configuration.Export.Swift.SwiftBookingRule SwiftBookingRule in FibuSyncConfiguration.Instance.SwiftBookingStructure.BookingRules)
            {
                if (voucherNumber.Equals(SwiftBookingRule.VoucherNumber))
                {
                    return true;
                }
            }

            foreach (FIBUExport.Configuration.Export.CSV.CSVBookingRule CSVBookingRule in FibuSyncConfiguration.Instance.CSVBookingStructure.BookingRules)
            {
                if (voucherNumber.Equals(CSVBookingRule.VoucherNumber))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion 


        #region private Members
        /// <summary>
        /// Holds only VoucherNumber objects, because the loops over it cast each element to that
        /// type.
        /// </summary>
        private ArrayList voucherNumbers;
        #endregion
    }
}
