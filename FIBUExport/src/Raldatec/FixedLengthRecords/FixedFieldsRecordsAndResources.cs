/*
 * Converts between fixed-width text lines and typed field values, and looks up localized strings.
 * Each field object keeps its own width, padding character and justification. Its Text getter
 * renders the stored value padded to that width, and its Text setter parses a slice of a line back
 * into the value, throwing when the value cannot fit. A record class finds its public FixedField
 * members by reflection and either cuts the input line into consecutive slices or reads each slice
 * at the field's own Offset; its Record getter joins the rendered texts back into one line. A
 * generic list writes and reads its elements as item and value XML elements, and a static resource
 * lookup supplies display names for attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;

using Raldatec.FixedLengthRecords;

/// <summary>
/// Each element is written as an item element wrapping a value element, which holds the element
/// serialized by an XmlSerializer for TValue. WriteXml writes no enclosing element of its own, but
/// ReadXml reads past the list's own start and end tags.
/// </summary>
public class SerializableList<TValue> : List<TValue>, IXmlSerializable
{
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        return null;
    }

    public void ReadXml(System.Xml.XmlReader reader)
    {
        var serializer = new XmlSerializer(typeof(TValue));
        // The reader starts on the list's own start element. An empty element has no end tag, so
        // this check comes before Read moves past it, and the method then returns without reading
        // an end element.
        var wasEmpty = reader.IsEmptyElement;
        reader.Read();

        if (wasEmpty)
            return;

        // Each pass consumes one complete item element. MoveToContent skips whitespace between
        // items, so the loop test sees either the next item or the list's end tag.
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            reader.ReadStartElement("item");

            reader.ReadStartElement("value");
            // Deserialize consumes the child element inside value, whose name comes from the
            // XmlSerializer's mapping of TValue.
            var value = (TValue)serializer.Deserialize(reader);
            reader.ReadEndElement();

            this.Add(value);
            reader.ReadEndElement();
            reader.MoveToContent();
        }
        // Consumes the list's end tag, so the caller's reader is left just after this element.
        reader.ReadEndElement();
    }

    public void WriteXml(System.Xml.XmlWriter writer)
    {
        // One serializer is built per call and reused for every element.
        var serializer = new XmlSerializer(typeof(TValue));
        foreach (var value in this)
        {
            writer.WriteStartElement("item");

            writer.WriteStartElement("value");
            serializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}

namespace Raldatec.FixedLengthRecords
{
    /// <summary>
    /// Shared settings for one fixed-width field. FieldLength is the number of characters the field
    /// occupies. PaddingChar defaults to a space, and Justification picks which side the padding
    /// goes on. FixedRecord ignores Offset, while FixedRecordOffset reads and writes each slice at
    /// it. The first two constructors leave Justification at the enum's default value, and the
    /// derived Text getters throw for any value other than LEFT or RIGHT.
    /// </summary>
    public abstract class FixedField
    {
        private int fieldLength;
        private int offset;
        private Justification justification;

        public FixedField(int fieldLength)
        {
            this.fieldLength = fieldLength;
        }

        public FixedField(int offset, int fieldLength)
        {
            this.offset = offset;
            this.fieldLength = fieldLength;
        }

        public FixedField(int fieldLength, Justification justification)
        {
            this.fieldLength = fieldLength;
            this.Justification = justification;
        }

        public int FieldLength
        {
            get { return fieldLength; }
            set { fieldLength = value; }
        }

        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public abstract string Text { get; set; }

        private char paddingChar = ' ';

        public char PaddingChar
        {
            get { return paddingChar; }
            set { paddingChar = value; }
        }

        public Justification Justification
        {
            get { return justification; }
            set { justification = value; }
        }
    }

    public class FixedTextField : FixedField
    {
        public FixedTextField(int fieldLength) : base(fieldLength)
        {
        }

        public FixedTextField(int offset, int fieldLength) : base(offset, fieldLength)
        {
        }

        public FixedTextField(int fixedLength, string text) : base(fixedLength)
        {
            this.Text = text;
        }

        public FixedTextField(int fixedLength, Justification justification, string text) : base(fixedLength, justification)
        {
            this.Text = text;
        }

        public FixedTextField(int fixedLength, Justification justification) : base(fixedLength, justification)
        {
        }

        private string text = string.Empty;

        /// <summary>
        /// Pads the stored text to FieldLength on the side opposite the justification. With
        /// FieldLength 5, "AB" becomes "AB   " for LEFT and "   AB" for RIGHT. Text filled from a
        /// record already has full width, so padding adds nothing then.
        /// </summary>
        public override string Text
        {
            get
            {
                switch (this.Justification)
                {
                    case Justification.LEFT:
                        return text.PadRight(FieldLength, PaddingChar);
                    case Justification.RIGHT:
                        return text.PadLeft(FieldLength, PaddingChar);
                    default:
                        throw new Exception("unknown Justification-Type");
                }
            }
            // Stores the value unpadded, treating null as empty. A value longer than FieldLength
            // throws instead of being cut, so 6 characters into a width-5 field fails.
            set
            {
                string val = value;
                if (value == null)
                    val = string.Empty;

                if (val.Length > this.FieldLength)
                    throw new Exception("given value is too long to fit FixedField");

                text = val;
            }
        }
    }

    /// <summary>
    /// Date field whose width is the length of its format pattern, so an 8-character pattern gives
    /// an 8-character field. The date starts as the time of construction until Text or Date is set.
    /// Formatting and parsing pass a null provider, so the current culture applies.
    /// </summary>
    public class FixedDateField : FixedField
    {
        private string pattern;
        private DateTime dateTime = DateTime.Now;

        /// <summary>
        /// A null pattern fails at pattern.Length before the Pattern setter's check ever runs.
        /// </summary>
        public FixedDateField(string pattern) : base(pattern.Length)
        {
            this.Pattern = pattern;
        }

        public FixedDateField(string pattern, string text) : base(pattern.Length)
        {
            this.Pattern = pattern;
            this.Text = text;
        }

        public override string Text
        {
            get
            {
                switch (Justification)
                {
                    case Justification.LEFT:
                        // Padding only adds characters when the formatted date is shorter than
                        // FieldLength, as it can be for a pattern containing a month name.
                        return dateTime.ToString(pattern, null).PadRight(FieldLength, PaddingChar);
                    case Justification.RIGHT:
                        return dateTime.ToString(pattern, null).PadLeft(FieldLength, PaddingChar);
                    default:
                        throw new Exception("unknown Justification-Type");
                }
            }
            // Takes a pattern-length slice from the justified side. With a 6-character pattern and
            // RIGHT, the last 6 characters of an 8-character input are parsed. ParseExact throws
            // FormatException when the slice does not match, and input shorter than the pattern
            // throws from Substring.
            set
            {
                string val;
                switch (Justification)
                {
                    case Justification.LEFT:
                        val = value.Substring(0, pattern.Length);
                        break;
                    case Justification.RIGHT:
                        val = value.Substring(value.Length - pattern.Length);
                        break;
                    default:
                        throw new Exception("unknown Justification-Type");
                }
                this.Date = DateTime.ParseExact(val, pattern, null);
            }
        }

        public string Pattern
        {
            get { return pattern; }
            // Because the trial format runs before the assignment, a failed set leaves the old
            // pattern in place.
            set
            {
                // check pattern (exception if invalid)
                dateTime.ToString(value, null);
                pattern = value;
            }
        }

        public DateTime Date
        {
            get { return dateTime; }
            set { dateTime = value; }
        }
    }

    /// <summary>
    /// Signed integer field, right-justified and zero-padded by default. SignJustification chooses
    /// whether the sign goes before or after the digits. ShowPositiveSign chooses between "+" and
    /// the padding character for non-negative values.
    /// </summary>
    public class FixedSignedNumericField : FixedField
    {
        public FixedSignedNumericField(int fieldLength) : base(fieldLength)
        {
            Justification = Justification.RIGHT;
            PaddingChar = '0';
        }

        private long number;

        public override string Text
        {
            get { return formatNumber(number); }
            // Parses with long.Parse, so leading padding zeros and a leading sign are accepted.
            // Values whose formatted form would be wider than FieldLength are rejected. Value
            // routes through this setter, so the same width check applies there.
            set
            {
                if (formatNumber(long.Parse(value)).Length > FieldLength)
                    throw new Exception("given value is too long to fit FixedField");
                number = long.Parse(value);
            }
        }

        private string formatNumber(long number)
        {
            // The sign always occupies one character and counts against FieldLength: "+" or the
            // padding character for zero and positives, "-" for negatives.
            string sign = String.Empty;
            string absValue;
            StringBuilder sb = new StringBuilder();

            if (number >= 0)
            {
                if (showPositiveSign)
                    sign = "+";
                else
                    sign = PaddingChar.ToString();
            }
            else
                sign = "-";

            // Math.Abs throws OverflowException for long.MinValue.
            absValue = Math.Abs(number).ToString();

            // Worked examples with FieldLength 6 and value -42: sign LEFT with RIGHT justification
            // gives "-00042"; sign RIGHT with RIGHT justification gives "00042-"; sign LEFT with
            // LEFT justification gives "-42000".
            switch (SignJustification)
            {
                case Justification.LEFT:
                    switch (this.Justification)
                    {
                        case Justification.LEFT:
                            sb.Append(sign);
                            sb.Append(absValue);
                            return sb.ToString().PadRight(FieldLength, PaddingChar);
                        case Justification.RIGHT:
                            sb.Append(sign);
                            sb.Append(absValue.PadLeft(FieldLength - sign.Length, PaddingChar));
                            return sb.ToString();
                        default:
                            throw new Exception("unknown Justification-Type");
                    }
                case Justification.RIGHT:
                    switch (this.Justification)
                    {
                        case Justification.LEFT:
                            sb.Append(absValue);
                            // Pads the digits to FieldLength minus the sign width, so the sign
                            // lands in the last position: -42 at width 6 gives "42000-".
                            return sb.ToString().PadRight(FieldLength - sign.Length, PaddingChar) + sign;
                        case Justification.RIGHT:
                            sb.Append(absValue);
                            sb.Append(sign);
                            return sb.ToString().PadLeft(FieldLength, PaddingChar);
                        default:
                            throw new Exception("unknown Justification-Type");
                    }
                default:
                    throw new Exception("unknown Justification-Type");
            }
        }
        /// <summary>
        /// Starts at the enum's default value, and formatNumber throws unless it is LEFT or RIGHT.
        /// </summary>
        private Justification signJustification;

        public Justification SignJustification
        {
            get { return signJustification; }
            set { signJustification = value; }
        }

        private bool showPositiveSign = true;

        public bool ShowPositiveSign
        {
            get { return showPositiveSign; }
            set { showPositiveSign = value; }
        }

        public long Value
        {
            get { return number; }
            set { Text = value.ToString(); }
        }
    }

    /// <summary>
    /// Non-negative integer field, right-justified and zero-padded by default. The digits alone
    /// fill the width, with no sign position.
    /// </summary>
    public class FixedUnsignedNumericField : FixedField
    {
        public FixedUnsignedNumericField(int fieldLength) : base(fieldLength)
        {
            Justification = Justification.RIGHT;
            PaddingChar = '0';
        }

        public FixedUnsignedNumericField(int fieldLength, string number) : base(fieldLength)
        {
            Justification = Justification.RIGHT;
            PaddingChar = '0';
            Text = number;
        }

        private long number;

        public override string Text
        {
            get { return formatNumber(number); }
            set
            {
                // Negative input throws with the same message as overlong input. With FieldLength
                // 5, "42" is stored as 42 and read back as "00042".
                if (formatNumber(long.Parse(value)).Length > FieldLength || long.Parse(value) < 0)
                    throw new Exception("given value is too long to fit FixedField");
                number = long.Parse(value);
            }
        }

        public long Value
        {
            get { return number; }
            set { Text = value.ToString(); }
        }

        private string formatNumber(long number)
        {
            string absValue;
            StringBuilder sb = new StringBuilder();

            absValue = Math.Abs(number).ToString();

            switch (this.Justification)
            {
                case Justification.LEFT:
                    return sb.Append(absValue.PadRight(FieldLength, PaddingChar)).ToString();
                case Justification.RIGHT:
                    return sb.Append(absValue.PadLeft(FieldLength, PaddingChar)).ToString();
                default:
                    throw new Exception("unknown Justification-Type");
            }
        }
    }

    /// <summary>
    /// Non-negative fixed-point field in which the long holds the value scaled by 10 to the power
    /// FixedPointIndex. With index 2, 1234 renders as "12.34" and pads to "0012.34" at width 7.
    /// </summary>
    public class FixedFPUnsignedNumericField : FixedField
    {
        public FixedFPUnsignedNumericField(int fieldLength, int fpIndex) : base(fieldLength)
        {
            Justification = Justification.RIGHT;
            PaddingChar = '0';
            FixedPointIndex = fpIndex;
        }

        private char separatorChar = '.';

        public char SeparatorChar
        {
            get { return separatorChar; }
            set { separatorChar = value; }
        }

        private int fpIndex;

        public int FixedPointIndex
        {
            get { return fpIndex; }
            set
            {
                // Zero and negative counts throw, so every rendered value has at least one digit
                // after the separator. As a result, parsing text that ends in the separator, such
                // as "12.", also throws.
                if (value > 0)
                    fpIndex = value;
                else
                    throw new Exception("given FixedPointIndex value must be > 0");
            }
        }

        private long number;

        public long Value
        {
            get { return number; }
            set { Text = value.ToString(); }
        }

        public override string Text
        {
            get { return formatNumber(number); }
            set
            {
                // Input without a separator is taken as already scaled: "001234" with index 2
                // stores 1234, meaning 12.34. ThousandSeparator is stripped only after the
                // separator is located, so digits before it may carry group marks.
                string val = value;
                int fixedPointIndex;
                // SeparatorChar is recognised when parsing, the same character used for output.
                if ((fixedPointIndex = val.LastIndexOf(separatorChar)) > 0)
                {
                    // A separator in the input overrides FixedPointIndex with the number of characters
                    // after the last separator. "12.345" sets the index to 3 and parses 12345, so the
                    // stored long holds the value scaled by 10^index. A separator at position 0 is not
                    // treated as a separator.
                    FixedPointIndex = value.Length - fixedPointIndex - 1;
                    val = val.Remove(fixedPointIndex, 1);
                }
                if (thousandSeparator.Length > 0)
                    val = val.Replace(thousandSeparator, string.Empty);
                // The width check uses the rendered form, including the separator and any group
                // marks. A field therefore needs room for these as well as the digits.
                if (formatNumber(long.Parse(val)).Length > FieldLength || long.Parse(val) < 0)
                    throw new Exception("given value is too long to fit FixedField. Value to be set: '" + value + "'");
                number = long.Parse(val);
            }
        }

        private string formatNumber(long number)
        {
            string absValue;
            string sVor, sNach;
            StringBuilder sb = new StringBuilder();

            absValue = Math.Abs(number).ToString();

            // Vorkomma und Nachkomma werden sep. behandelt
            if (absValue.Length <= fpIndex)
            {
                // pad mit Nachkomma ('0')
                absValue = absValue.PadLeft(fpIndex + 1, '0');
            }
            // With index 2 and number 5, padding gives "005", so the integer part is "0", the
            // fraction is "05", and the result renders as "0.05".
            sVor = absValue.Substring(0, absValue.Length - fpIndex);
            sNach = absValue.Substring(sVor.Length, fpIndex);

            // Groups the integer part in threes from the right: the leading mod3 digits come
            // first, and a separator goes between groups. With "," the integer part "1234567"
            // (mod3 1) gives "1,234,567", and "123456" (mod3 0) gives "123,456". Integer parts of
            // three or fewer digits get no separator.
            if (thousandSeparator.Length > 0 && sVor.Length > 3)
            {
                int mod3 = sVor.Length % 3;

                if (mod3 > 0)
                {
                    sb.Append(sVor.Substring(0, mod3));
                    sb.Append(thousandSeparator);
                }
                for (int i = mod3; i < sVor.Length; i += 3)
                {
                    sb.Append(sVor.Substring(i, 3));
                    if (i < sVor.Length - 3)
                        sb.Append(thousandSeparator);
                }
            }
            else
            {
                sb.Append(sVor);
            }

            sb.Append(separatorChar);
            sb.Append(sNach);

            switch (this.Justification)
            {
                case Justification.LEFT:
                    return sb.ToString().PadRight(FieldLength, PaddingChar);
                case Justification.RIGHT:
                    return sb.ToString().PadLeft(FieldLength, PaddingChar);
                default:
                    throw new Exception("unknown Justification-Type");
            }
        }

        /// <summary>
        /// Empty by default, which turns off grouping when rendering and stripping when parsing.
        /// </summary>
        private string thousandSeparator = string.Empty;

        public string ThousandSeparator
        {
            get { return thousandSeparator; }
            set { thousandSeparator = value; }
        }
    }

    /// <summary>
    /// Base for records made of consecutive fields. A derived type declares public FixedField
    /// fields, and their widths laid end to end, in the order GetFields returns them, define the
    /// line layout. Fields of other types, and null fields, are skipped.
    /// </summary>
    public class FixedRecord
    {
        /// <summary>
        /// C# runs a derived class's field initializers before this base constructor. Fields
        /// created by initializers are therefore present when the line is parsed, while fields
        /// assigned in a derived constructor body are still null here and get skipped.
        /// </summary>
        public FixedRecord(string record)
        {
            fillRecords(record);
        }

        private void fillRecords(string record)
        {
            // pos advances only after a field parses successfully, and any characters past the
            // last field are ignored.
            int pos = 0;

            // query fields
            foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields())
            {
                FixedField fixedField = fieldInfo.GetValue(this) as FixedField;

                if (fixedField != null)
                {
                    string val;
                    try
                    {
                        // Substring throws when the line ends before this field's slice: a
                        // 10-character line with fields of widths 6 and 5 fails on the second
                        // field. The error is rethrown with the field name added.
                        val = record.Substring(pos, fixedField.FieldLength);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("record-length seems to be too small for field '" + fieldInfo.Name + "': " + ex.Message);
                    }

                    try
                    {
                        fixedField.Text = val;
                        pos += fixedField.FieldLength;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error while filling FixedField '" + fieldInfo.Name + "'. Value to be set: '" + val + "': " + ex.Message);
                    }
                }
            }
        }

        public FixedRecord()
        {
        }

        public string Record
        {
            get
            {
                // The line length is the sum of the rendered texts, each of which its Text getter
                // pads to FieldLength.
                StringBuilder sb = new StringBuilder();

                // query fields
                foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields())
                {
                    FixedField fixedField = fieldInfo.GetValue(this) as FixedField;

                    if (fixedField != null)
                        sb.Append(fixedField.Text);
                }

                return sb.ToString();
            }
            set
            {
                // Reparses into the existing field objects, replacing their values.
                fillRecords(value);
            }
        }
    }

    /// <summary>
    /// Like FixedRecord, except each field is placed at its own Offset rather than by its position
    /// in the sequence.
    /// </summary>
    public class FixedRecordOffset
    {
        public FixedRecordOffset(string record)
        {
            fillRecords(record);
        }

        private void fillRecords(string record)
        {
            // query fields
            foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields())
            {
                FixedField fixedField = fieldInfo.GetValue(this) as FixedField;

                if (fixedField != null)
                {
                    string val;
                    try
                    {
                        // Each field is read from its own Offset, so fields may overlap or leave
                        // gaps. The Record getter below writes each field text at its Offset.
                        val = record.Substring(fixedField.Offset, fixedField.FieldLength);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("record-length seems to be too small for field '" + fieldInfo.Name + "': " + ex.Message);
                    }

                    try
                    {
                        // No running position is kept, so field order does not affect parsing.
                        fixedField.Text = val;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error while filling FixedField '" + fieldInfo.Name + "'. Value to be set: '" + val + "': " + ex.Message);
                    }
                }
            }
        }

        public FixedRecordOffset()
        {
        }

        public string Record
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // query fields
                foreach (System.Reflection.FieldInfo fieldInfo in this.GetType().GetFields())
                {
                    FixedField fixedField = fieldInfo.GetValue(this) as FixedField;

                    if (fixedField != null)
                    {
                        string text = fixedField.Text;
                        // Grows the buffer with spaces until this field's slice fits, so gaps
                        // between fields become spaces. With a 5-character buffer and a
                        // 3-character field at offset 10, 8 spaces are appended before positions
                        // 10 to 12 are replaced. Where fields overlap, a later field overwrites
                        // the earlier one's characters.
                        if (sb.Length < fixedField.Offset + text.Length)
                            sb.Append(' ', fixedField.Offset + text.Length - sb.Length);
                        sb.Remove(fixedField.Offset, text.Length);
                        sb.Insert(fixedField.Offset, text);
                    }
                }

                return sb.ToString();
            }
            set
            {
                fillRecords(value);
            }
        }
    }
}

namespace FIBUExport.Resources
{
    /// <summary>
    /// Static string lookup over the FIBUExport.Resources.Resources set in this type's assembly,
    /// created on first use. ResourceManager selects entries for the current UI culture.
    /// </summary>
    public class Resource
    {
        private static System.Resources.ResourceManager resourceManager = null;

        public static void Initialize()
        {
            resourceManager = new System.Resources.ResourceManager("FIBUExport.Resources.Resources", typeof(Resource).Assembly);
        }

        public static string GetEnumString(object enumObj)
        {
            // Enum members map to ids prefixed with "E", so a member named Open looks up "EOpen".
            return Resource.GetString("E" + enumObj.ToString());
        }

        public static string GetHTMLString(string id)
        {
            // Newlines become <br> tags; no other characters are escaped.
            return Resource.GetString(id).Replace("\n", "<br>");
        }

        public static string GetString(string id)
        {
            if (resourceManager == null)
                Resource.Initialize();
            // Pads short ids starting with "S" with zeros after the S up to five characters: "S7"
            // becomes "S07", then "S007", then "S0007". Ids of five or more characters are left
            // unchanged.
            while (id.StartsWith("S") && id.Length < 5)
                id = id.Substring(0, 1) + "0" + id.Substring(1, id.Length - 1);
            string result = resourceManager.GetString(id);
            // A missing entry yields the possibly padded id instead of null, so callers get a
            // visible placeholder.
            if (result == null)
                result = id;
            return result;
        }
    }

    /// <summary>
    /// The display name comes from the resource table. The lookup happens once, when the attribute
    /// instance is created, using the culture in effect at that moment.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ResourceNameAttribute : DisplayNameAttribute
    {
        public ResourceNameAttribute(string resourceId) : base(Resource.GetString(resourceId))
        {
        }
    }
}
