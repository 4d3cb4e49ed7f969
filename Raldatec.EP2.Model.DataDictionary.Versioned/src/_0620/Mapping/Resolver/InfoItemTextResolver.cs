namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
    using AutoMapper;

    /// <summary>
    /// Provides calculation for text value.
    /// </summary>
    public class InfoItemTextResolver : IValueResolver<Unversioned.Container.InfoItem, InfoItem, string>,
        IValueResolver<InfoItem, Unversioned.Container.InfoItem, short?>
    {
        /// <summary>
        /// Resolves  text for 0620 version
        /// </summary>
        /// <param name="source">The source message.</param>
        /// <param name="destination">The destination message.</param>
        /// <param name="destMember">The destination member.</param>
        /// <param name="context">The current resolution context.</param>
        /// <returns>
        /// The info text
        /// </returns>
        public string Resolve(Unversioned.Container.InfoItem source, InfoItem destination, string destMember, ResolutionContext context)
        {
            // Fixed English prompt texts for each known code. The reverse method below matches
            // fragments of these texts, so changing a wording here can break the round trip.
            switch (source.InfoItemTextcode)
            {
                case (short)DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterMileage:
                    return "Enter mileage";
                case (short)DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterCarNumber:
                    return "Enter car number";
                case (short)DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterDriverCode:
                    // Written as one word, "drivercode", which is the fragment the reverse lookup
                    // searches for.
                    return "Enter drivercode";
                case (short)DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterFleetId:
                    return "Enter fleet ID";
                // Unknown codes give an empty string, not null; the reverse method maps an empty
                // text to null, so an unknown code comes back as null.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Resolves  for  text for 0620 version
        /// </summary>
        /// <param name="source">The source message.</param>
        /// <param name="destination">The destination message.</param>
        /// <param name="destMember">The destination member.</param>
        /// <param name="context">The current resolution context.</param>
        /// <returns>
        /// The info enum
        /// </returns>
        public short? Resolve(InfoItem source, Unversioned.Container.InfoItem destination, short? destMember, ResolutionContext context)
        {
            // A null or empty text has no code.
            if (string.IsNullOrEmpty(source.InfoItemText))
            {
                return null;
            }

            // The text is lowercased before matching, so "Enter Fleet ID" matches "fleet id".
            // ToLower uses the current culture.
            var text = source.InfoItemText.ToLower();
            // The checks run in this order and the first substring hit wins, so a text containing
            // more than one fragment gets the earlier code. For example, "mileage and car number"
            // gives EnterMileage.
            if (text.Contains("mileage"))
            {
                return (short)Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterMileage;
            }
            else if (text.Contains("car number"))
            {
                return (short)Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterCarNumber;
            }
            else if (text.Contains("drivercode"))
            {
                return (short)Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterDriverCode;
            }
            else if (text.Contains("fleet id"))
            {
                return (short)Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.InfoItemTextcode.EnterFleetId;
            }

            // A text that contains none of the fragments has no code.
            return null;
        }
    }
}
