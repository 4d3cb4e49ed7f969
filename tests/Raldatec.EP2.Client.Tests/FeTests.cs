using System;
using System.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Fe;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlTransform;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Xunit;

namespace Raldatec.EP2.Client.Tests
{
    [Collection(HostCollection.Name)]
    public class FeTests
    {
        private readonly HostFixture fixture;

        public FeTests(HostFixture fixture)
        {
            this.fixture = fixture;
        }

        private IFeClient Client() => FeClient.CreateInstance(fixture.TerminalContext()).SetTerminal(fixture.Terminal);

        [Fact]
        public void Authorise_ApprovesTheCardAndDeclinesTheBlockedOne()
        {
            var card = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), HostFixture.Aid, HostFixture.IssuerMasterKey);
            var blocked = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), HostFixture.Aid, HostFixture.IssuerMasterKey);
            blocked.Track2EquivalentData = "5100123456789999D2912201000009020009F";

            var approved = Client().SetCard(card).Authorise(HostFixture.AcquirerId, new Amount(1250, 756, 2));
            var declined = Client().SetCard(blocked).Authorise(HostFixture.AcquirerId, new Amount(1250, 756, 2));

            Assert.True(approved.ResponseMessage.AuthorisationResult.IsApproved());
            Assert.Equal(1250, approved.ResponseMessage.AmountAuthorised.Value);
            Assert.NotNull(approved.ResponseMessage.TransactionReferenceNumber);
            Assert.NotNull(approved.AcquirerTransactionCertificate);
            Assert.NotNull(approved.ApplicationPanEncrypted);
            Assert.Equal(AuthorisationResult.Declined_CardUnknown, declined.ResponseMessage.AuthorisationResult);
            Assert.Equal("9999", declined.ResponseMessage.LastFourDigitsOfPan);
        }

        [Fact]
        public void CancelReservation0610_IsTypedAsTheCancelOfThatVersion()
        {
            var request = AuthorisationRequestHelper.GetAuthorisationRequestCancelReservation0610("0610", HostFixture.AcquirerId, fixture.Terminal, 4711);

            Assert.Equal(TransactionTypeExtension.CancelReservationBefore0620Tnl256, request.TransactionTypeExtension);
        }

        [Fact]
        public void Reverse_IsAcknowledged()
        {
            var client = Client().SetCard(CardTemplates.EmvContactPinOnline(Guid.NewGuid(), HostFixture.Aid, HostFixture.IssuerMasterKey));
            var authorisation = client.Authorise(HostFixture.AcquirerId, new Amount(700, 756, 2));

            var reversal = client.Reverse(authorisation, ReversalMessageReasonCode.TriggeredByAttendantOrPos);

            Assert.Equal(authorisation.ResponseMessage.TransactionReferenceNumber, reversal.RequestMessage.TransactionReferenceNumber);
            Assert.True(reversal.ResponseMessage.AuthorisationResult.IsApproved());
        }

        [Fact]
        public void Hook_ReplacingTheAmount_ChangesWhatTheHostSees()
        {
            var conversation = Client().SetCard(CardTemplates.EmvContactPinOnline(Guid.NewGuid(), HostFixture.Aid, HostFixture.IssuerMasterKey))
                .AddHook(new ReplaceNodeTextHook { NodeName = "AmtAuth", NewText = "99999" })
                .Authorise(HostFixture.AcquirerId, new Amount(1250, 756, 2));

            var seen = fixture.Host.Received.Last(x => x.Descendants().Any(e => e.Name.LocalName == "authreq"));
            Assert.Equal("99999", seen.Descendants().First(e => e.Name.LocalName == "AmtAuth").Value);
            Assert.Equal(AuthorisationResult.Declined_FundsTooLow, conversation.ResponseMessage.AuthorisationResult);
        }

        [Fact]
        public void OfflineCard_IsDecidedWithoutTheHost()
        {
            var before = fixture.Host.Received.Count;

            var conversation = Client().SetCard(CardTemplates.MagstripeOffline(Guid.NewGuid(), HostFixture.Aid))
                .Authorise(HostFixture.AcquirerId, new Amount(500, 756, 2));

            Assert.Equal(AuthorisationRequestHelper.AuthorisationResponseCode_OfflineDeclined, conversation.ResponseMessage.AuthorisationResponseCode);
            Assert.Equal(before, fixture.Host.Received.Count);
        }

        [Fact]
        public void Authorise_WithACardTheTerminalHasNoApplicationFor_Fails()
        {
            var card = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), "A0000000031010", HostFixture.IssuerMasterKey);

            var error = Assert.Throws<ApplicationException>(() => Client().SetCard(card).Authorise(HostFixture.AcquirerId, new Amount(100, 756, 2)));

            Assert.Contains("A0000000031010", error.Message);
        }
    }
}
