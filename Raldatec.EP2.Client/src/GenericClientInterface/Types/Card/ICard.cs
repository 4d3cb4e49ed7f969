/*
 * Card data a client reads: AID, card id, CVM results and POS entry mode. PAN and application
 * expiration date are each offered in typed form and as raw bytes.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public interface ICard
    {
        string Aid { get; }

        Guid CardId { get; }

        byte[] CvmResults { get; }

        PosEntryMode PosEntryMode { get; }

        ExpirationDate GetApplicationExpirationDate();

        byte[] GetApplicationExpirationDateBytes();

        string GetPan();

        byte[] GetPanBytes();
    }
}
