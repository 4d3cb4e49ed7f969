/*
 * Tests the security-rule extension that strips secret elements from XML, on a document or on a
 * string that is parsed first.
 */
using Raldatec.LogFramework.Common;
using System.Xml;
using Xunit;

namespace Raldatec.LogFramework.Common.Tests
{
    public class SecurityRulesTests
    {
        /// <summary>
        /// Secrets sit at two depths in the ep2 namespace, plus MerchantPwd with no namespace.
        /// </summary>
        private const string Message =
            "<ep2:Msg xmlns:ep2='http://www.eftpos2000.ch'><ep2:CompSecret>k1</ep2:CompSecret><ep2:Trm><ep2:SCPubKey>k2</ep2:SCPubKey><ep2:TrmId>T1</ep2:TrmId></ep2:Trm>" +
            "<MerchantPwd xmlns=''>pw</MerchantPwd></ep2:Msg>";

        [Fact]
        public void SecretElementsAreRemovedFromACopyAtAnyDepth()
        {
            var document = new XmlDocument();
            document.LoadXml(Message);

            XmlDocument filtered = document.AppliedSecurityRules();

            // CompSecret, SCPubKey and the namespace-less MerchantPwd are all gone, and only TrmId
            // stays.
            Assert.Equal("<ep2:Msg xmlns:ep2=\"http://www.eftpos2000.ch\"><ep2:Trm><ep2:TrmId>T1</ep2:TrmId></ep2:Trm></ep2:Msg>", filtered.OuterXml);
            // The source document still holds the secret, so the rules act on a copy.
            Assert.Contains("k1", document.OuterXml);
        }

        [Fact]
        public void SecretNamesOutsideTheEp2NamespaceStay()
        {
            // The same element names in another namespace are kept.
            XmlDocument filtered = "<Msg xmlns='urn:other'><CompSecret>k1</CompSecret><MerchantPwd>pw</MerchantPwd></Msg>".AppliedSecurityRules();

            Assert.Contains("k1", filtered.OuterXml);
            Assert.Contains("pw", filtered.OuterXml);
        }

        [Fact]
        public void MalformedTextIsRefused()
        {
            // Parse errors from the string overload propagate as XmlException.
            Assert.Throws<XmlException>(() => "<Msg>".AppliedSecurityRules());
        }
    }
}
