/*
 * Converts one or more fixed-width settlement files into a single semicolon-separated text file,
 * with one output row for each selected input line. Convert reads each line and takes the record
 * type from the two-digit code inside the shared prefix. It parses the line by reflection into
 * that class's FixedField members and, if the TransformationExtension flag for that type is on,
 * appends a row. Each row is a wide table: the five shared leading fields, then the used fields of
 * every record type in a fixed order. Those fields are filled from the current line, from the
 * file's last 01 and 02 lines, or left blank. The header rows and all data rows go into one
 * StringBuilder, which is written to the output file only after every input has been read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Per-run state lives in fields. sb is the output buffer shared by AppendHeader and
    /// AppendLine, and the evrXXRecord fields supply the columns a row does not fill from its own
    /// line. Of these, only evr01Record and evr02Record are ever replaced by parsed lines.
    /// </summary>
    public class AdunoEVG : IFileConverter
    {
        private StringBuilder sb;
        /// <summary>
        /// Appended after every column, the last one included, so every header and data row ends
        /// with this character.
        /// </summary>
        char seperator = ';';
        private EVR01Record evr01Record;
        private EVR02Record evr02Record;
        private EVR03Record evr03Record;
        private EVR04Record evr04Record;
        private EVR06Record evr06Record;
        private EVR07Record evr07Record;
        private EVR30Record evr30Record;
        private EVR31Record evr31Record;
        private EVR08Record evr08Record;
        private EVR99Record evr99Record;
        /// <summary>
        /// Decides which record types produce rows; a type whose flag is off produces no row for
        /// its lines.
        /// </summary>
        private TransformationExtension extension;

        /// <summary>
        /// With the default flags, only lines of types 04, 07 and 08 produce rows.
        /// </summary>
        public AdunoEVG()
        {
            this.extension = new TransformationExtension();
        }

        public AdunoEVG(TransformationExtension transExtension) {
            this.extension = transExtension;
        }

        public void Convert(string inputFile, string outputFile)
        {
            this.Convert(new string[] { inputFile }, outputFile);
        }

        /// <summary>
        /// The output file is deleted before any input is read and is written only at the end. So
        /// if a line fails to parse, no output file remains.
        /// </summary>
        public void Convert(System.Collections.Generic.IEnumerable<string> inputFiles, string outputFile)
        {
            if(File.Exists(outputFile))
            {
                File.Delete(outputFile);
            }
            sb = new StringBuilder();
            foreach (var inputFile in inputFiles)
            {
		        // Reset for every input file, so 01 and 02 values from one file never reach rows
		        // of the next. Stored records that no line replaces print as empty columns,
		        // because their Text is null.
		        evr01Record = new EVR01Record();
		        evr02Record = new EVR02Record();
		        evr03Record = new EVR03Record();
		        evr04Record = new EVR04Record();
		        evr06Record = new EVR06Record();
		        evr07Record = new EVR07Record();
		        evr30Record = new EVR30Record();
		        evr31Record = new EVR31Record();
		        evr08Record = new EVR08Record();
		        evr99Record = new EVR99Record();
                // Runs once per input file, so with two inputs the output holds two header rows,
                // each before that file's rows.
                AppendHeader();
                string line;
                // Read as ASCII, so any byte above 127 in the input arrives as '?'.
                StreamReader reader = new StreamReader(inputFile, Encoding.ASCII); 
                while ((line = reader.ReadLine()) != null)
                {
                    // Only truly empty lines are skipped. A whitespace-only line shorter than 59
                    // characters still reaches the Substring below.
                    if (line.Equals("")) continue;
                    // The code is the last two characters of the five-character RecordType field,
                    // which starts at offset 54 after SequenceNumber (12), CPCentral (19),
                    // CPBranch (19) and Product (4). For example, "04" at offsets 57-58 parses to
                    // 4. A shorter line makes Substring throw, and non-digits make sbyte.Parse
                    // throw.
                    switch (sbyte.Parse(line.Substring(57, 2)))
                    {
		                // Types 01 and 02 are stored even when their own rows are off, because
		                // every later row of the same file copies their columns.
		                case 1:
			                evr01Record = new EVR01Record(line);
                            if (extension.EVR01)
                                AppendLine(evr01Record);
			                break;
		                case 2:
			                evr02Record = new EVR02Record(line);
                            if (extension.EVR02)
                                AppendLine(evr02Record);
			                break;
		                // Types from here on are parsed only to build their own row and are not
		                // stored, so their columns stay empty in rows of other types.
		                case 3:
                            if (extension.EVR03)
                                AppendLine(new EVR03Record(line));
			                break;
		                case 4:
                            if (extension.EVR04)
			                    AppendLine(new EVR04Record(line));
			                break;
		                case 6:
                            if (extension.EVR06)
			                    AppendLine(new EVR06Record(line));
			                break;
		                case 7:
                            if (extension.EVR07)
			                    AppendLine(new EVR07Record(line));
			                break;
		                case 8:
                            if (extension.EVR08)
			                    AppendLine(new EVR08Record(line));
			                break;
		                case 30:
                            if (extension.EVR30)
			                    AppendLine(new EVR30Record(line));
			                break;
		                case 31:
                            if (extension.EVR31)
			                    AppendLine(new EVR31Record(line));
			                break;
		                case 99:
                            if (extension.EVR99)
			                    AppendLine(new EVR99Record(line));
			                break;
		                // Codes not listed, such as 5, are dropped without error.
		                default:
			                break;
                    }
                }
                reader.Close();
            }
            // The whole buffer is written at once; append is false, so the file is created afresh.
            StreamWriter writer = new StreamWriter(outputFile, false, Encoding.Default);
            writer.Write(sb.ToString());
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Builds the title row in the same record-type order that AppendLine uses: 01, 02, 08, 04,
        /// 07, 03, 06, 30, 31, 99. The two lists must stay in step, or values land under the wrong
        /// titles. The shared titles come once, from the five prefix fields of EVR01Record, which
        /// every record class declares alike.
        /// </summary>
        private void AppendHeader()
        {
            sb.Append(evr01Record.GetTitleLine(seperator, LineType.Common));
            sb.Append(evr01Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr02Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr08Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr04Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr07Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr03Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr06Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr30Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr31Record.GetTitleLine(seperator, LineType.Specific));
            sb.Append(evr99Record.GetTitleLine(seperator, LineType.Specific));
            sb.AppendLine();
        }

        /// <summary>
        /// Builds one row: the five prefix values of specificRecord, then one block per record type
        /// in header order. A block takes specificRecord's fields when it is of that type and the
        /// stored record's fields otherwise. Example: for a type 04 line, the 01 and 02 blocks hold
        /// the file's last 01 and 02 lines (empty if none came yet), the 04 block holds the line
        /// itself, and the 08, 07, 03, 06, 30, 31 and 99 blocks are empty.
        /// </summary>
        private void AppendLine(FixedRecord specificRecord)
        {
            sb.Append(specificRecord.GetLine(seperator, LineType.Common));
            sb.Append((specificRecord is EVR01Record ? specificRecord : evr01Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR02Record ? specificRecord : evr02Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR08Record ? specificRecord : evr08Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR04Record ? specificRecord : evr04Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR07Record ? specificRecord : evr07Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR03Record ? specificRecord : evr03Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR06Record ? specificRecord : evr06Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR30Record ? specificRecord : evr30Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR31Record ? specificRecord : evr31Record).GetLine(seperator, LineType.Specific));
            sb.Append((specificRecord is EVR99Record ? specificRecord : evr99Record).GetLine(seperator, LineType.Specific));
            sb.AppendLine();
        }

        /// <summary>
        /// Chooses how GetValue turns a field's raw text into output.
        /// </summary>
        public enum DataType
        {
            Numeric,
            Text,
            Amount
        }

        /// <summary>
        /// One fixed-width column: its width, how its text is formatted, and whether it is printed.
        /// Text is set by FixedRecord's parsing constructor and stays null in records built without
        /// a line.
        /// </summary>
        public class FixedField
        {
            public FixedField(int fieldLength) 
            {
                this.fieldLength = fieldLength;
            }
            public FixedField(int fieldLength, bool used) 
            {
                this.fieldLength = fieldLength;
                this.used = used;
            }
		    public FixedField(int fieldLength, DataType dataType) 
            {
                this.fieldLength = fieldLength;
                this.dataType = dataType;
            }
		    public FixedField(int fieldLength, DataType dataType, bool used) 
            {
                this.fieldLength = fieldLength;
                this.dataType = dataType;
                this.used = used;
            }

            private int fieldLength;

            private string text;

            /// <summary>
            /// False keeps the field out of the title and data rows, but parsing still consumes its
            /// width.
            /// </summary>
            private bool used = true;

            /// <summary>
            /// Fields without an explicit type are printed as trimmed text.
            /// </summary>
            private DataType dataType = DataType.Text;

            public int FieldLength
            {
                get
                {
                    return fieldLength;
                }
            }

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }

            public DataType DataType
            {
                get
                {
                    return dataType;
                }
            }

            public bool Used
            {
                get { return used; }
            }
        }

        /// <summary>
        /// Base for record layouts declared as public FixedField fields in input order. Every
        /// layout here totals 250 characters and starts with the same five fields (59 characters),
        /// the split that index 5 in GetTitleLine and GetLine depends on. Subclasses must declare
        /// only FixedField public fields, because those two methods cast every field without a type
        /// check.
        /// </summary>
        public class FixedRecord
        {
            public FixedRecord() { }
            /// <summary>
            /// Cuts the line into consecutive slices, one per field width, in field order. This
            /// works because C# runs the derived class's field initializers before the base
            /// constructor, so every FixedField already exists. Example: SequenceNumber gets
            /// offsets 0-11, CPCentral 12-30 and CPBranch 31-49. Characters beyond the layout's
            /// total are ignored, and a shorter line makes Substring throw.
            /// </summary>
            public FixedRecord(string record)
            {
                int startIndex = 0;
                foreach(FieldInfo fieldInfo in FieldInfos)
                {
                    if (!fieldInfo.FieldType.Equals(typeof(FixedField))) continue;
                    FixedField field = (FixedField)fieldInfo.GetValue(this);
                    field.Text = record.Substring(startIndex, field.FieldLength);
                    startIndex += field.FieldLength;
                }
            }
            /// <summary>
            /// GetFields with no arguments returns public fields, and the layout relies on them
            /// arriving in declaration order. The array is fetched again on every access, including
            /// each loop step below.
            /// </summary>
            public FieldInfo[] FieldInfos
            {
                get
                {
                    return this.GetType().GetFields();
                }
            }

            /// <summary>
            /// Formats one field by its DataType. An amount is divided by 100 with two decimals and
            /// the current culture's separator: "00000012345" becomes "123.45". A numeric field
            /// loses leading zeros: "000000000042" becomes "42". Text is trimmed, and a field never
            /// parsed gives an empty string. Blank amount or numeric text makes the Parse call
            /// throw.
            /// </summary>
            public string GetValue(FieldInfo fieldInfo)
            {
                string value = string.Empty;
                FixedField field = (FixedField)fieldInfo.GetValue(this);
                if (field.Text == null) return value;
                switch (field.DataType)
                {
                    case DataType.Amount:
                        value = string.Format("{0:0.00}", double.Parse(field.Text) / 100);
                        break;
                    case DataType.Numeric:
                        value = long.Parse(field.Text).ToString();
                        break;
		            case DataType.Text:
                        value = field.Text.Trim();
			            break;
                }
                return value;
            }

            /// <summary>
            /// Lists the names of used fields, each followed by the separator. Common covers
            /// indexes 0-4, Specific covers 5 to the end, and All covers every field. Unused fields
            /// are skipped exactly as in GetLine, so title and value counts match.
            /// </summary>
            public virtual string GetTitleLine(char seperator, LineType lineType)
            {
                string value = string.Empty;
                int startIndex = lineType == LineType.Specific ? 5 : 0;
                int endIndex = lineType == LineType.Common ? 5 : this.FieldInfos.Length;
                for (int index = startIndex; index < endIndex; index++)
                {
                    FieldInfo fieldInfo = this.FieldInfos[index];
                    FixedField field = (FixedField)fieldInfo.GetValue(this);
                    if (field.Used)
                        value += fieldInfo.Name + seperator;
                }
                return value;
            }

            /// <summary>
            /// Same index ranges and Used filter as GetTitleLine, but emits each field's formatted
            /// value.
            /// </summary>
            public virtual string GetLine(char seperator, LineType lineType)
            {
                string value = string.Empty;
                int startIndex = lineType == LineType.Specific ? 5 : 0;
                int endIndex = lineType == LineType.Common ? 5 : this.FieldInfos.Length;
                for (int index = startIndex; index < endIndex; index++)
                {
                    FieldInfo fieldInfo = this.FieldInfos[index];
                    FixedField field = (FixedField)fieldInfo.GetValue(this);
                    if (field.Used)
                        value += GetValue(fieldInfo) + seperator;
                }
                return value;
            }
        }

        /// <summary>
        /// Every field after RecordType is unused, so the 01 block adds no columns to a row.
        /// </summary>
        public class EVR01Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField PaymentDate = new FixedField(8, false);
            public FixedField DeliveryType = new FixedField(1, false);
            public FixedField MoneyTranserType = new FixedField(1, false);
            public FixedField LanguageCode = new FixedField(1, false);
            public FixedField ContactPerson = new FixedField(20, false);
            public FixedField PhoneNumber = new FixedField(20, false);
            public FixedField FaxNumber = new FixedField(20, false);
            public FixedField MoneyDeliveryType = new FixedField(1, false);
            public FixedField PaperDeliveryType = new FixedField(1, false);
            public FixedField TapeSequenceNumber = new FixedField(6, false);
            public FixedField Sender = new FixedField(10, false);
            public FixedField Status = new FixedField(1, false);
            public FixedField Reserved = new FixedField(101, false);

            public EVR01Record() { }
            public EVR01Record(string record)
                : base(record)
            {
            }
        }

        public class EVR02Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField PaymentDate = new FixedField(8);
            public FixedField AddressLine1 = new FixedField(36);
            public FixedField AddressLine2 = new FixedField(36);
            public FixedField AddressLine3 = new FixedField(36);
            public FixedField AddressLine4 = new FixedField(36);
            public FixedField AddressLine5 = new FixedField(36, false);
            public FixedField Reserved = new FixedField(3, false);

            public EVR02Record() { }
            public EVR02Record(string record)
                : base(record)
            {
            }
        }

        public class EVR03Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField VoucherDate = new FixedField(8);
            public FixedField ReferenceNumber = new FixedField(10);
            public FixedField TextLine1 = new FixedField(40);
            public FixedField TextLine2 = new FixedField(40);
            /// <summary>
            /// Eleven digits holding hundredths, printed by GetValue as a two-decimal amount.
            /// </summary>
            public FixedField Amount = new FixedField(11, DataType.Amount);
            public FixedField Currency = new FixedField(3);
            public FixedField Reserved = new FixedField(79, false);

            public EVR03Record() { }
            public EVR03Record(string record)
                : base(record)
            {
            }
        }

        public class EVR04Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField BatchSubmissionDate = new FixedField(8);
            /// <summary>
            /// Unused, but still consumes 23 characters before TerminalId when the line is parsed.
            /// </summary>
            public FixedField ReferenceNumber = new FixedField(23, false);
            public FixedField TerminalId = new FixedField(12);
            public FixedField PostingPeriod = new FixedField(10);
            public FixedField NumOfTransactions = new FixedField(7, DataType.Numeric);
            public FixedField DeliveryAmount = new FixedField(11, DataType.Amount);
            public FixedField GrossAmount = new FixedField(11, DataType.Amount);
            public FixedField NetAmount = new FixedField(11, DataType.Amount);
            public FixedField CommissionAmount = new FixedField(11, DataType.Amount);
            public FixedField SettlementCurrency = new FixedField(3);
            public FixedField TransactionAmount = new FixedField(11, DataType.Amount);
            public FixedField TransactionCurrency = new FixedField(3);
            public FixedField Reserved = new FixedField(70, false);

            public EVR04Record() { }
            public EVR04Record(string record)
                : base(record)
            {
            }
        }

        public class EVR06Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField TransactionDate = new FixedField(8);
            public FixedField PAN = new FixedField(19);
            public FixedField ErrorText = new FixedField(22);
            public FixedField SettlementErrorAmount = new FixedField(11, DataType.Amount);
            public FixedField TextLine1 = new FixedField(32, false);
            public FixedField TextLine2 = new FixedField(32, false);
            public FixedField TransactionNumber = new FixedField(18);
            public FixedField TransactionTime = new FixedField(4);
            public FixedField Currency = new FixedField(3);
            public FixedField TrxErrorAmount = new FixedField(11, DataType.Amount);
            public FixedField TrxErrorCurrency = new FixedField(3);
            public FixedField Reserved = new FixedField(28, false);

            public EVR06Record() { }
            public EVR06Record(string record)
                : base(record)
            {
            }
        }

        public class EVR07Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField TransactionDate = new FixedField(8);
            public FixedField TransactionNumber = new FixedField(18);
            public FixedField TransactionTime = new FixedField(4);
            public FixedField PAN = new FixedField(19);
            public FixedField SettlementAmount = new FixedField(11, DataType.Amount);
            public FixedField ReferenceNumber = new FixedField(6);
            public FixedField AuthorisationNumber = new FixedField(6);
            public FixedField CurrencyCodeSettlement = new FixedField(3);
            public FixedField OriginalAmount = new FixedField(11, DataType.Amount);
            public FixedField CurrencyCodeOriginal = new FixedField(3);
            public FixedField Reserved = new FixedField(102, false);

            public EVR07Record() { }
            public EVR07Record(string record)
                : base(record)
            {
            }
        }

        public class EVR08Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField PaymentDate = new FixedField(8, false);
            public FixedField PaymentNumber = new FixedField(10, false);
            public FixedField BankClearingNumber = new FixedField(6);
            public FixedField AccountNumber = new FixedField(16);
            public FixedField GrossAmount = new FixedField(11, DataType.Amount);
            public FixedField NetAmount = new FixedField(11, DataType.Amount);
            public FixedField CommissionAmount = new FixedField(11, DataType.Amount);
            public FixedField FinancialAmount = new FixedField(11, DataType.Amount);
            public FixedField NumOfTransactions = new FixedField(7, DataType.Numeric);
            /// <summary>
            /// Not typed as an amount, so it is printed trimmed, without division by 100.
            /// </summary>
            public FixedField RoundingDifference = new FixedField(11);
            public FixedField CurrencyCode = new FixedField(3);
            public FixedField Reserved = new FixedField(86, false);

            public EVR08Record() { }
            public EVR08Record(string record)
                : base(record)
            {
            }
        }

        public class EVR30Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField ReimbursementCurrency = new FixedField(3);
            public FixedField ReimbursementExponent = new FixedField(2);
            /// <summary>
            /// Typed as an amount, so GetValue always divides by 100; the adjacent exponent field
            /// is printed separately and does not affect that division.
            /// </summary>
            public FixedField ReimbursementNetAmount = new FixedField(18, DataType.Amount);
            public FixedField CommissionCurrency = new FixedField(3);
            public FixedField CommissionExponent = new FixedField(2);
            public FixedField CommissionAmount = new FixedField(18, DataType.Amount);
            public FixedField Reserved = new FixedField(145, false);

            public EVR30Record() { }
            public EVR30Record(string record)
                : base(record)
            {
            }
        }

        public class EVR31Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField DCCTransactionAmount = new FixedField(18, DataType.Amount);
            public FixedField DCCCurrency = new FixedField(3);
            public FixedField DCCExchangeRate = new FixedField(12);
            public FixedField Reserved = new FixedField(158, false);

            public EVR31Record() { }
            public EVR31Record(string record)
                : base(record)
            {
            }
        }

        public class EVR99Record : FixedRecord
        {
            public FixedField SequenceNumber = new FixedField(12, DataType.Numeric);
            public FixedField CPCentral = new FixedField(19);
            public FixedField CPBranch = new FixedField(19);
            public FixedField Product = new FixedField(4);
            public FixedField RecordType = new FixedField(5);
            public FixedField PaymentDate = new FixedField(8, false);
            public FixedField Reserved1 = new FixedField(32, false);
            public FixedField TotalGrossAmount = new FixedField(11, DataType.Amount);
            public FixedField TotalNetAmount = new FixedField(11, DataType.Amount);
            public FixedField TotalCommissionAmount = new FixedField(11, DataType.Amount);
            public FixedField TotalFinancialAmount = new FixedField(11, DataType.Amount);
            public FixedField TotalRoundings = new FixedField(11, DataType.Amount);
            public FixedField TotalTransactions = new FixedField(7, DataType.Numeric);
            public FixedField Reserved2 = new FixedField(89, false);

            public EVR99Record() { }
            public EVR99Record(string record)
                : base(record)
            {
            }
        }

        /// <summary>
        /// Selects the field range in GetTitleLine and GetLine. Common is indexes 0-4 and Specific
        /// is 5 onward; All, being neither, gives the full range.
        /// </summary>
        public enum LineType
        {
            All,
            Common,
            Specific
        }
    }
}
