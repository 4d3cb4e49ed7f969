using System;
using System.Linq;
using Raldatec.EMV.Common;
using Raldatec.EMV.Session;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Xunit;

namespace Raldatec.EP2.Client.Tests
{
    public class EmvSessionTests
    {
        private static readonly CpaTerminalDataElementsForACGeneration TerminalData = new CpaTerminalDataElementsForACGeneration
        {
            AmountAuthorised = 1250, TransactionCurrencyCode = 756, TerminalCountryCode = 756,
            TransactionDateTime = new DateTime(2026, 3, 15), UnpredictableNumber = 0x11223344
        };

        private static EmvSession StartedSession()
        {
            // The default template key (all zeros) is a weak DES key; the session must still work.
            var session = new EmvSession(new byte[16], 0, "5100123456789012", 1, ApplicationInterchangeProfile.IssuerAuthenticationSupported);
            session.StartTransaction(new byte[] { 0x00, 0x01 }, TerminalData, 0, CryptogramInformationData.Arqc);
            return session;
        }

        [Fact]
        public void Arqc_KeepsTheTransactionOpenUntilTheSecondCryptogram()
        {
            var session = StartedSession();
            Assert.True(session.TransactionOngoing);
            Assert.Equal(8, session.Ac1.Length);

            session.EndTransaction(null, TerminalData, CryptogramInformationData.Tc, null);

            Assert.False(session.TransactionOngoing);
            Assert.Equal(CryptogramInformationData.Tc, session.CryptogramInformationData);
            Assert.False(session.Ac1.SequenceEqual(session.Ac2));
        }

        [Fact]
        public void IssuerAuthenticationThatDoesNotMatch_TurnsTheTcIntoAnAac()
        {
            var session = StartedSession();

            session.EndTransaction(new byte[10], TerminalData, CryptogramInformationData.Tc, null);

            Assert.Equal(CryptogramInformationData.Aac, session.CryptogramInformationData);
        }

        [Fact]
        public void CardStartTransaction_AdvancesTheCounterOncePerStartedTransaction()
        {
            var card = CardTemplates.EmvContactPinOnline(Guid.NewGuid(), "A0000000041010");
            card.StartTransaction(TerminalData);
            var firstCryptogram = card.CurrentEmvSession.Ac1;
            card.StartTransaction(TerminalData);

            Assert.Equal(2, card.Atc);
            Assert.False(firstCryptogram.SequenceEqual(card.CurrentEmvSession.Ac1));

            // A call that fails its checks leaves the counter as it was.
            card.IssuerMasterKeyAc = null;
            Assert.Throws<ApplicationException>(() => card.StartTransaction(TerminalData));
            Assert.Equal(2, card.Atc);
        }
    }
}
