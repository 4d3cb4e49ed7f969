/*
 * Converts between a numeric info item text code and a prompt text, one Resolve overload per
 * mapping direction. Codes 100 to 103 become fixed English prompts. Text becomes a code through
 * case-insensitive keyword search.
 */
using UnversionedContainer_InfoItem = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.InfoItem;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Resolver
{
    public class InfoItemTextResolver : IValueResolver<UnversionedContainer_InfoItem, InfoItem, string>,
        IValueResolver<InfoItem, UnversionedContainer_InfoItem, short?>
    {
        /// <summary>
        /// Code to text: a null code or any code outside 100 to 103 yields an empty string, never
        /// null.
        /// </summary>
        public string Resolve(
            Unversioned.Container.InfoItem source,
            InfoItem destination,
            string destMember,
            ResolutionContext context)
        {
            if (source.InfoItemTextcode.HasValue)
            {
                switch (source.InfoItemTextcode.Value)
                {
                    case 100:
                        return "Enter mileage";
                    case 101:
                        return "Enter car number";
                    case 102:
                        return "Enter drivercode";
                    case 103:
                        return "Enter fleet ID";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Text to code: null or empty text yields null. Otherwise the first keyword found in the
        /// lowered text decides the code.
        /// </summary>
        public short? Resolve(
            InfoItem source,
            Unversioned.Container.InfoItem destination,
            short? destMember,
            ResolutionContext context)
        {
            if (string.IsNullOrEmpty(source.InfoItemText))
            {
                return null;
            }

            // Lowering makes the search case-insensitive, so "ENTER CAR NUMBER" still becomes
            // "enter car number" and returns 101.
            var lowered = source.InfoItemText.ToLower();

            // The checks run in a fixed order, so text containing both "mileage" and "fleet id"
            // returns 100. Each prompt from the other overload contains its own keyword, so codes
            // 100 to 103 survive a round trip.
            if (lowered.Contains("mileage"))
            {
                return 100;
            }

            if (lowered.Contains("car number"))
            {
                return 101;
            }

            if (lowered.Contains("drivercode"))
            {
                return 102;
            }

            if (lowered.Contains("fleet id"))
            {
                return 103;
            }

            // Text with no known keyword gives null; the empty string written for an unknown code
            // therefore maps back to null, not to that code.
            return null;
        }
    }
}
