/*
 * Tests the path from authorisations to reconciliation. Two front-end authorisations are submitted
 * as a DSF by the terminal, and a RAF is then read for the merchant as the PMS. The RAF must hold
 * both references and their amounts. A second test calls the RAF sender directly for a merchant
 * with no RAF and expects the ep2 error code to arrive as a typed exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Fe;
using Raldatec.EP2.Client.GenericClientInterface.MiRec;
using Raldatec.EP2.Client.GenericClientInterface.MiSubm;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.MiRec;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Xunit;

namespace Raldatec.EP2.Client.Tests
{
    [Collection(HostCollection.Name)]
    public class SubmissionTests
    {
        private readonly HostFixture fixture;

        public SubmissionTests(HostFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SendDsf_ThenReceiveRaf_HoldsBothAuthorisations()
        {
            // One client with one card makes both authorisations, so both belong to the same
            // terminal and merchant.
            var fe = FeClient.CreateInstance(fixture.TerminalContext()).SetTerminal(fixture.Terminal)
                .SetCard(CardTemplates.EmvContactPinOnline(Guid.NewGuid(), HostFixture.Aid, HostFixture.IssuerMasterKey));
            var first = fe.Authorise(HostFixture.AcquirerId, new Amount(1250, 756, 2));
            var second = fe.Authorise(HostFixture.AcquirerId, new Amount(4000, 756, 2));

            // The DSF carries both authorisations to the host, which makes them available for the
            // RAF.
            var dsf = MiSubmClient.CreateInstance(fixture.TerminalContext()).SetTerminal(fixture.Terminal)
                .AddAuthorisations(new List<AuthorisationConversation> { first, second })
                .SendDsf(HostFixture.AcquirerId);
            // The PMS reads the RAF as its own sender, "77", matching the PmsId, with the PMS
            // secret.
            var raf = MiRecClient.CreateInstance(fixture.Context("77", HostFixture.PmsSecret)).SetPms(new Pms { PmsId = 77 })
                .ReceiveRaf(HostFixture.AcquirerId, HostFixture.MerchantId, DateTime.Today);

            Assert.Equal(HostFixture.TerminalId, dsf.ResponseMessage.TerminalId);
            Assert.Equal(HostFixture.MerchantId, raf.ResponseMessage.ReconciliationAdviceFileHeader.MerchantId);
            var references = raf.BatchDataReconciliationDetails.Select(d => d.TransactionReferenceNumber).ToList();
            Assert.Contains(first.ResponseMessage.TransactionReferenceNumber, references);
            Assert.Contains(second.ResponseMessage.TransactionReferenceNumber, references);
            // The reference numbers tie each RAF detail to its authorisation. The second must
            // carry its own amount, 4000, not the first's 1250.
            Assert.Equal(4000, raf.BatchDataReconciliationDetails.Single(d => d.TransactionReferenceNumber == second.ResponseMessage.TransactionReferenceNumber).TransactionAmount.Value);
        }

        [Fact]
        public void GetRaf_ForAMerchantWithoutRaf_RaisesTheEp2Error()
        {
            var context = fixture.Context("77", HostFixture.PmsSecret);
            var sender = new MiRecXmlMessageSender();

            // The sender is called directly with all connection values passed in, bypassing the
            // client types. The merchant ID is one the host holds no RAF for.
            var error = Assert.Throws<Ep2ErrorException>(() => sender.GetRAF(HostFixture.Version, DateTime.Today, "3999999999999", "77", "1234",
                context.PublicKey, PublicKeyFormat.Format1, HostFixture.PmsSecret, context.EndPoint));

            Assert.Equal(ErrorCode.NoRAFAvailableForThisMerchant, error.ErrorCode);
        }
    }
}
