namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Petrol PoS Data.
    /// </summary>
    public class PetrolPosdData
    {
        /// <summary>
        /// Identifies the person in container who initiated the transaction.
        /// This is optional data.
        /// </summary>
        public int? ClerkId { get; set; }

        /// <summary>
        /// Structured information unit, for scope refer to [4.20. Additional Petrol POS Data Description].
        /// </summary>
        public short? FuelDispenserNumber { get; set; }

        /// <summary>
        /// Structured information unit, for scope refer to [4.20. Additional Petrol POS Data Description].
        /// </summary>
        public string PosdNumber { get; set; }

        /// <summary>
        /// Structured information unit, for scope refer to [4.20. Additional Petrol POS Data Description].
        /// </summary>
        public long? ReceiptNumber { get; set; }

        /// <summary>
        /// Structured information unit, for scope refer to [4.20. Additional Petrol POS Data Description].
        /// </summary>
        public short? ShiftNumber { get; set; }
    }
}
