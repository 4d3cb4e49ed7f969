/*
 * Applies regex-based capture rules to one property value of an input object and collects an
 * outcome for each rule. Exec finds occurrences of the rule's RegexPattern in the property's text
 * and can rewrite each occurrence with RegexReplacement. It then searches for the data pattern
 * that RegExHelper builds and converts the single hit through the rule's DataTypeStrategy. Each
 * outcome becomes a DataCaptureInfo appended to one shared DataCaptureResultInfo, which keeps
 * growing across calls until Clear is called; Success then reports whether every entry succeeded.
 */
using FIBUExport.Configuration;
using FIBUExport.Configuration.DataType;
using FIBUExport.Configuration.TemplateFolder;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace FIBUExport.Common
{
    /// <summary>
    /// Holds one rule and its outcome; CaptureResult stays null unless a conversion or the numeric
    /// fallback sets it.
    /// </summary>
    public class DataCaptureInfo
    {
        protected RuleStatus status;
        protected PatternDataField pattern;
        protected object captureResult;
        public DataCaptureInfo(PatternDataField info)
        {
            this.pattern = info;
        }
        public DataCaptureInfo(PatternDataField info, RuleStatus result)
        {
            this.pattern = info;
            this.status = result;
        }

        public PatternDataField CaptureRule
        {
            get
            {
                return this.pattern;
            }
        }

        public RuleStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public object CaptureResult
        {
            get { return this.captureResult; }
            set { this.captureResult = value; }
        }
    }


    public class DataCaptureResultInfo
    {
        protected object reference;
        protected List<DataCaptureInfo> list = new List<DataCaptureInfo>();

        public DataCaptureResultInfo()
        {
        }

        public DataCaptureResultInfo(object reference)
        {
            this.reference = reference;
        }

        /// <summary>
        /// The copy shares the same item list, so items added through either object show in both.
        /// </summary>
        public DataCaptureResultInfo(DataCaptureResultInfo copy)
        {
            this.reference = copy.reference;
            this.list = copy.list;
        }

        public object Reference { get { return reference; } set { this.reference = value; } }
        public List<DataCaptureInfo> Items { get { return this.list; } }

        /// <summary>
        /// An empty list counts as success; the loop stops at the first entry whose status is not
        /// Success.
        /// </summary>
        public bool Success
        {
            get
            {
                bool result = true;
                foreach (var item in this.list)
                {
                    if (item.Status != RuleStatus.Success)
                    {
                        result = false;
                        break;
                    }
                    else
                        result = true;
                }
                return result;
            }
        }
    }

    public class DataCapture
    {
        private object input;
        /// <summary>
        /// Every Exec call appends to this one result object, so call Clear between independent
        /// runs; Clear leaves Reference unchanged.
        /// </summary>
        private DataCaptureResultInfo resultInfo = new DataCaptureResultInfo();

        public DataCapture(object input)
        {
            this.input = input;
            this.resultInfo = new DataCaptureResultInfo();
        }
        public DataCaptureResultInfo Result { get { return this.resultInfo; } }
        public void Clear()
        {
            this.resultInfo.Items.Clear();
        }

        public DataCaptureResultInfo Exec(PatternDataField rule, bool singleMatch)
        {
            // The returned value must not be null, because ToString is called on it.
            var referencedObj = Util.GetPropertyValue(this.input, rule.Property, true);
            // Every "KOM." in the text becomes "KOM:" before matching.
            referencedObj = referencedObj.ToString().Replace("KOM.", "KOM:");
            string sourceData = referencedObj.ToString();

            var regexPattern = rule.RegexPattern;


            // When the pattern contains DI, DT or DAT anywhere, all spaces are removed from the
            // text so that the pattern can match without them.
            if (regexPattern.Contains("DI") || regexPattern.Contains("DT") || regexPattern.Contains("DAT"))
            {
                referencedObj = referencedObj.ToString().Replace(" ", "");
                sourceData = referencedObj.ToString();
            }

            MatchCollection reMatches = System.Text.RegularExpressions.Regex.Matches(sourceData, regexPattern);
            // No occurrence adds a single NoMatch entry and skips conversion.
            if (reMatches.Count < 1)
            {
                this.resultInfo.Items.Add(new DataCaptureInfo(rule, RuleStatus.NoMatch));
                return this.resultInfo;
            }
            else
            {
                // With singleMatch, two or more occurrences add one MultipleMatches entry instead
                // of one entry per occurrence.
                if (reMatches.Count > 1 & singleMatch) //multiple matches not acceptable
                {
                    this.resultInfo.Items.Add(new DataCaptureInfo(rule, RuleStatus.MultipleMatches));
                    return this.resultInfo;

                }
            }
            // rule.Culture must be a valid culture name, or CultureInfo throws before any entry is
            // added.
            CultureInfo culture = new CultureInfo(rule.Culture);
            string regexDataCap = RegExHelper.GetRegExPattern(rule.DataTypeStrategy, rule.Pattern, culture);
            string format = rule.RegexReplacement;

            foreach (Match match in reMatches)
            {
                if (match.Success)
                {
                    string strR = match.Value;
                    if (format != null)
                        strR = Regex.Replace(strR, regexPattern, format);

                    DataCaptureInfo dci = new DataCaptureInfo(rule);
                    MatchCollection dataCap = Regex.Matches(strR, regexDataCap);

                    // If the data pattern finds nothing, a numeric rule whose Pattern itself
                    // parses as a whole number takes that number as its result; for example,
                    // Pattern "42" yields 42 with Success, and otherwise NoDataCapture stays.
                    if (dataCap.Count < 1)
                    {
                        dci.Status = RuleStatus.NoDataCapture;
                        if (rule.DataTypeStrategy is DataTypeNumeric)
                        {
                            long iResult;
                            if (Int64.TryParse(rule.Pattern, out iResult))
                            {
                                dci.CaptureResult = iResult;
                                dci.Status = RuleStatus.Success;
                            }
                        }
                    }

                    else
                    {
                        // More than one hit inside one occurrence is rejected, and nothing is
                        // converted.
                        if (dataCap.Count > 1)
                        {
                            dci.Status = RuleStatus.MultipleDataCaptures;
                        }
                        else
                        {
                            dci.CaptureResult = rule.DataTypeStrategy.Convert(dataCap[0].Value, rule.Pattern, culture);
                        }
                    }
                    this.resultInfo.Items.Add(dci);
                }
            }
            return this.resultInfo;
        }

        /// <summary>
        /// Stamps the result with the reference, then runs each rule in single-match mode; the
        /// entries for all rules land in the same list, in rule order.
        /// </summary>
        public DataCaptureResultInfo Exec(object reference, PatternDataField[] captureRules)
        {
            this.resultInfo.Reference = reference;
            foreach (var rule in captureRules)
            {
                Exec(rule, true);
            }
            return this.resultInfo;
        }
    }
}
