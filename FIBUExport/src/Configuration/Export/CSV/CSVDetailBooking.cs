using System.Collections.Generic;
using System.Text;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Transformation.Export;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// Counter booking of one CSV row. Texts may hold "%n" placeholders, n being a column number,
    /// which are replaced by that column's value in the row.
    /// </summary>
    public class CSVDetailBooking : DetailBooking
    {
        /// <summary>
        /// An account read from a column that is not in the account structure is added to
        /// missingAccounts, so all unknown accounts of an import are reported together.
        /// </summary>
        public CSVDetailBooking(CSVDetailRule detailRule, CSVBooking booking, ref Dictionary<string, Account> missingAccounts)
            : base(detailRule, booking)
        {
            if (this.Element1 == null && detailRule.Element1FieldId != string.Empty)
            {
                DataField field = booking.CSVConfig.DataFieldPool.GetDataField(detailRule.Element1FieldId);
                if (field != null)
                {
                    string accountNo = BuildText("%" + field.Id);
                    this.Element1 = FibuSyncConfiguration.Instance.AccountStructure.getAccountByAccountNo(accountNo);
                    if (this.Element1 == null && !missingAccounts.ContainsKey(accountNo))
                    {
                        missingAccounts.Add(accountNo, new Account(accountNo, accountNo));
                    }
                }
            }
        }

        private CSVBooking csvBooking
        {
            get { return (CSVBooking)booking; }
        }

        /// <summary>
        /// "%%" gives "%"; "%" followed by a column number gives the column's value (empty for an
        /// empty cell or an unknown column); other text is kept.
        /// </summary>
        public override string BuildText(string value)
        {
            value = BuildRuleText(value);
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '%' && i + 1 < value.Length && value[i + 1] == '%')
                {
                    result.Append('%');
                    i++;
                }
                else if (value[i] == '%' && i + 1 < value.Length && char.IsDigit(value[i + 1]))
                {
                    int end = i + 1;
                    while (end < value.Length && char.IsDigit(value[end]))
                    {
                        end++;
                    }
                    DataField field = csvBooking.CSVConfig.DataFieldPool.GetDataFieldByColumnNo(int.Parse(value.Substring(i + 1, end - i - 1)));
                    if (field != null)
                    {
                        object cell = csvBooking.CSVRow[csvBooking.CSVConfig.DataFieldPool.GetArrayIndex(field.Guid)];
                        if (cell != null)
                        {
                            result.Append(field.DataTypeStrategy.FormatValue(cell));
                        }
                    }
                    i = end - 1;
                }
                else
                {
                    result.Append(value[i]);
                }
            }
            return result.ToString();
        }
    }
}
