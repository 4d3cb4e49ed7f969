/*
 * Holds a wallet type as one string with no checks.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class Wallet
    {
        public string WalletType { get; set; }
    }
}
