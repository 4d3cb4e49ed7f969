namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Optional contactless configuration options for a specific aid
    /// </summary>
    public class ContactlessConfigurationOptionsPure
    {
        /// <summary>
        /// The list of additional data object names and lengths that the card shall add to the standard EMV DDOL.
        /// Values: max 4 tags with names per 255, separated by '|'. Tag 64512 D828, ASRP code 128
        /// </summary>
        public byte[] AdditionalTagDol { get; set; }

        /// <summary>
        /// The contactless aid related contactless application capabilities.
        /// </summary>
        public byte[] ContactlessApplicationCapabilities { get; set; }

        /// <summary>
        /// The list of data object names and lengths that shall be added to the standard DDOL after the PDOL.
        /// Values: max 4 tags with names per 255, separated by '|'. Tag 64512 D824, ASRP code 128
        /// </summary>
        public byte[] MandatoryTagDol { get; set; }
    }
}
