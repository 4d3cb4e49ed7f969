using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.Security;
using Xunit;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Tests
{
    public class ModelRuleTests
    {

        [Theory]
        [InlineData("0510")]
        [InlineData("0530")]
        [InlineData("0600")]
        [InlineData("0700")]
        [InlineData("0720")]
        [InlineData("0730")]
        public void ConfigDataRequestWithoutConfigDataObjectIsRejectedAsIncompleteParsing(string version)
        {
            var request = new ConfigDataRequest { Ep2SpecVersion = version, MessageNumber = 1, AcquirerId = 1234, SCId = 77, TerminalId = "12345678", ConfigDataObject = "TCD", DataRequestType = 1 };
            var xml = ModelSetup.Client.Value.GetCoiSerializer(version).SerializeConfigDataRequest(request).Xml;
            xml.Descendants().Single(e => e.Name.LocalName == "ConfDataObj").Remove();

            var error = Assert.Throws<Ep2ErrorException>(() => ModelSetup.Server.Value.GetCoiSerializer(version).DeserializeConfigDataRequest(xml, new List<EncryptedDataElementExpanded>()));

            Assert.Equal(ErrorCode.W_INCOMPLETE_PARSING_RESULT, error.ErrorCode);
            Assert.Contains("ConfDataObj", error.Message);
        }

        [Theory]
        [InlineData("0700")]
        [InlineData("0710")]
        [InlineData("0720")]
        [InlineData("0730")]
        public void AuthorisedAmountKeepsTheTransactionCurrencyFromHostToTerminal(string version)
        {
            var response = new AuthorisationResponse
            {
                Ep2SpecVersion = version, MessageNumber = 1, AcquirerId = 1234, TerminalId = "12345678", TransactionReferenceNumber = 632957911,
                AuthorisationResult = Unversioned.DataElements.AuthorisationResult.Approved, AuthorisationResponseCode = "00", AuthorisationCode = "957911",
                AmountAuthorised = new Amount(1250, 756, 2)
            };
            var xml = ModelSetup.Server.Value.GetFeSerializer(version).SerializeAuthorisationResponse(response).Xml;

            var back = ModelSetup.Client.Value.GetFeSerializer(version).DeserializeAuthorisationResponse(xml, new List<EncryptedDataElementExpanded>());

            Assert.Equal(new Amount(1250, 756, 2), back.AmountAuthorised);
            Assert.Equal((short)756, back.AmountAuthorised.CurrencyCode);
        }

        [Fact]
        public void SelfClosingUnknownElementInDataSubmissionFileDoesNotHideTheFollowingElements()
        {
            const string dsf =
                "<ep2:message specversion=\"0730\" xmlns:ep2=\"http://www.eftpos2000.ch\">" +
                "<ep2:dsfntf ep2:msgnum=\"0\"><ep2:DSFDet><ep2:Remark/></ep2:DSFDet>" +
                "<ep2:AcqID>1234</ep2:AcqID><ep2:TrmID>12345678</ep2:TrmID><ep2:DSFSeqCnt>5</ep2:DSFSeqCnt></ep2:dsfntf></ep2:message>";

            var results = ModelSetup.Server.Value.GetMiSubmSerializer("0730").DeserializeDataSubmissionFileNotification(new MemoryStream(Encoding.UTF8.GetBytes(dsf))).ToList();

            var notification = results.Select(r => r.Content).OfType<DataSubmissionFileNotification>().Single();
            Assert.All(results, r => Assert.Null(r.ParsingException));
            Assert.Equal(1234, notification.AcquirerId);
            Assert.Equal(5, notification.DsfSequenceCounter);
        }

        [Theory]
        [MemberData(nameof(ModelSetup.Versions), MemberType = typeof(ModelSetup))]
        public void ErrorNotificationWithOutOfRangeCodeOrMalformedTerminalIdIsRejected(string version)
        {
            XNamespace ep2 = "http://www.eftpos2000.ch";
            Func<string, string, XDocument> notification = (code, terminal) => new XDocument(new XElement(ep2 + "message",
                new XAttribute(XNamespace.Xmlns + "ep2", ep2.NamespaceName), new XAttribute("specversion", version),
                new XElement(ep2 + "errntf", new XElement(ep2 + "ErrCode", code), new XElement(ep2 + "TrmID", terminal))));
            var serializer = ModelSetup.Client.Value.GetErrorNotificationSerializer(version);

            Assert.Equal("12345678", serializer.DeserializeErrorNotification(notification("12", "12345678")).TerminalId);
            Assert.Throws<Ep2ErrorException>(() => serializer.DeserializeErrorNotification(notification("12345", "12345678")));
            Assert.Throws<Ep2ErrorException>(() => serializer.DeserializeErrorNotification(notification("12", "bad")));
        }

        /// <summary>
        /// The payment system id of a RAF request is optional: a request built without it leaves
        /// PMSID out instead of sending 0.
        /// </summary>
        [Theory]
        [MemberData(nameof(ModelSetup.Versions), MemberType = typeof(ModelSetup))]
        public void RafRequestWithoutPaymentSystemIdLeavesPmsIdOut(string version)
        {
            var request = (Versioned.Common.Ep2Container)Activator.CreateInstance(typeof(Versioned.Mapping.GenericMapper).Assembly.GetType($"Raldatec.EP2.Model.DataDictionary.Versioned._{version}.Messages.MIREC.RafRequest", true));
            request.GetType().GetProperty("AcquirerId").SetValue(request, 1234L);
            request.GetType().GetProperty("MerchantId").SetValue(request, "000003000000001");

            var xml = Versioned.Serialization.GenericEp2Serializer.Serialize(ModelSetup.Log, (IEp2ModelRepositorySerializer)ModelSetup.Server.Value, request).Xml;

            Assert.Equal("1234", xml.Descendants().Single(e => e.Name.LocalName == "AcqID").Value);
            Assert.DoesNotContain(xml.Descendants(), e => e.Name.LocalName == "PMSID");
        }

        [Fact]
        public void AmountsOfDifferentCurrenciesAreUnequalAndEqualAmountsHashAlike()
        {
            var francs = new Amount(1250, 756, 2);

            Assert.False(francs == new Amount(1250, 978, 2));
            Assert.DoesNotContain(francs, new List<Amount> { new Amount(1250, 978, 2) });
            Assert.Contains(new Amount(12500, 756, 3), new HashSet<Amount> { francs });
        }
    }
}
