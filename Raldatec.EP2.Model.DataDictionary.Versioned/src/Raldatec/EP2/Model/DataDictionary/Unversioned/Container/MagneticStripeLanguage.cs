namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// The language of the magnetic-stripe data. Tag 65024 D27, ASRP code 60.
    /// </summary>
    public class MagneticStripeLanguage
    {
        /// <summary>
        /// The language position.
        /// </summary>
        public int? LanguagePosition { get; set; }

        /// <summary>
        /// The language source.
        /// </summary>
        public string LanguageSource { get; set; }

        /// <summary>
        /// The language value.
        /// </summary>
        public string LanguageValue { get; set; }
    }
}
