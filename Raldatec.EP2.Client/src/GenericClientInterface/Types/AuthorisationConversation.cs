/*
 * Extends the typed authorisation exchange with the card, terminal, wallet, product and
 * cryptographic values that belong to it, as plain settable properties with no logic.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
   public class AuthorisationConversation : Conversation<AuthorisationRequest, AuthorisationResponse>
   {
      /// <summary>
      /// Starts at 1 on every new instance unless a caller sets another value.
      /// </summary>
      public short MessageType { get; set; } = 1;
      public byte[] SessionKeyCryptogram { get; set; }
      public byte[] AcquirerTransactionCertificate { get; set; }
      public byte[] ApplicationCryptogram { get; set; }
      public byte[] ApplicationPanEncrypted { get; set; }
      public ExpirationDate ApplicationExpirationDate { get; set; }
      public byte[] ApplicationExpirationDateEncrypted { get; set; }
      public byte[] CryptogramInformationData { get; set; }
      public byte[] IssuerApplicationData { get; set; }
      public Terminal Terminal { get; set; }
      public ICard Card { get; set; }
      public ProductRecords ProductRecords { get; set; }
      public Wallet Wallet { get; set; }
      public byte[] IssuerScriptResults { get; set; }
      /// <summary>
      /// Nullable so that an absent counter can be told apart from zero.
      /// </summary>
      public int? OriginalTransactionSequenceCounter { get; set; }
      public Amount AmountTip { get; set; }
   }
}
