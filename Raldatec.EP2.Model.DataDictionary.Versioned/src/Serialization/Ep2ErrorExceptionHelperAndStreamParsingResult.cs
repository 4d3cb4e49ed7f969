/*
 * Turns collected invalid-element exceptions into one Ep2ErrorException, and defines the stream
 * parsing result holding the container, any parsing exception and the raw XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Serialization
{
    internal static class Ep2ErrorExceptionHelper
    {
        internal static Ep2ErrorException GetEp2ErrorExceptionFromInvalidDataElementExceptions(List<InvalidDataElementException> invalidDataElements)
        {
            Ep2ErrorException exc = null;
            // A null or empty list gives null, meaning no error.
            if (invalidDataElements != null && invalidDataElements.Count() > 0)
            {
                // The message is "Invalid Xml:" followed by each exception's ToString() on its own
                // line.
                var xmlErrorMessage = string.Format("Invalid Xml:{0}{1}", Environment.NewLine, string.Join(Environment.NewLine, invalidDataElements.Select(e => e.ToString())));
                // One invalid value makes the whole result a generic error; only when every entry
                // is a missing element does it become the incomplete-parsing warning.
                if (invalidDataElements.Any(x => !x.ElementMissing))
                {
                    exc = new Ep2ErrorException(ErrorCode.E_GENERIC, xmlErrorMessage);
                }
                else
                {
                    exc = new Ep2ErrorException(ErrorCode.W_INCOMPLETE_PARSING_RESULT, xmlErrorMessage);
                }
            }

            return exc;
        }
    }

    public class Ep2StreamParsingResult
    {
        public Common.Ep2Container Container { get; set; }

        public Ep2ErrorException ParsingException { get; set; }

        public string RawXml { get; set; }
    }
}
