namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Defines the <see cref="TerminalOptionsBitmap" />
    /// </summary>
    public class TerminalOptionsBitmap
    {
        /// <summary>
        /// Gets or sets a value indicating whether DeferredAuthorisation
        /// </summary>
        public bool DeferredAuthorisation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Ble
        /// </summary>
        public bool Ble { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether QrcOnTerminal
        /// </summary>
        public bool QrcOnTerminal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Asrpd
        /// </summary>
        public bool Asrpd { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PrintTransactionResultOk
        /// </summary>
        public bool PrintTransactionResultOk { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Tip
        /// </summary>
        public bool Tip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PetrolMoc
        /// </summary>
        public bool PetrolMoc { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PartialApprovalCapability
        /// </summary>
        public bool PartialApprovalCapability { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether MultipleReversal
        /// </summary>
        public bool MultipleReversal { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether InstallmentCapability
        /// </summary>
        public bool InstallmentCapability { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether CustomerID
        /// </summary>
        public bool CustomerID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Tokenization
        /// </summary>
        public bool Tokenization { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Dcc
        /// </summary>
        public bool Dcc { get; set; }
    }
}
