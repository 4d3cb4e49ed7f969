using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Common = Raldatec.EP2.Model.Common;

    /// <summary>
    /// Interface version 2.16: Ep2Container: Wallet of a card application to which the payment transaction is supposed to be credited.
    /// </summary>
    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Ep2Container
    {
        /// <summary>
        /// Interface version 2.16: AlphaNumeric String that carries the Wallet of a card application to which the payment transaction is supposed to be credited.
        /// </summary>
        /// <value>
        /// The type of the wallet.
        /// </value>
        [MaxLength(3)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "WalletType")]
        public string WalletType
        {
            // TagMandatory with a limit of 3 characters, letters and digits only; the pattern also
            // accepts an empty string.
            get;
            set;
        }
    }
}
