/*
 * Holds the result of reading a stream: the IStreamContent parsed, an Ep2ErrorException slot for a
 * failure, and the raw XML text.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned
{
    public class StreamParsingResult
    {
        public IStreamContent Content { get; set; }
        public Ep2ErrorException ParsingException { get; set; }
        public string RawXml { get; set; }
    }
}
