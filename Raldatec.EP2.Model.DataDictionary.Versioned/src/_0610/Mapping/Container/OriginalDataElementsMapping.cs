/*
 * Registers AutoMapper maps in both directions between the 0610 versioned and the unversioned
 * OriginalDataElements. Members not named here are matched by AutoMapper's same-name convention.
 * Ignoring a member leaves it unset on the destination and keeps AutoMapper's configuration
 * validation from reporting it as unmapped. The two maps are independent, so a member ignored in
 * one direction is still copied by name in the other if both sides have it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedOriginalDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalDataElements;
using VersionedOriginalDataElements = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalDataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     Mapping configuration for the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalDataElements" /> and
    ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalDataElements" /> classes.
    /// </summary>
    public static class OriginalDataElementsMapping
    {
        /// <summary>
        ///     Configures the mapping between the the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalDataElements" /> and
        ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalDataElements" /> classes.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to modify.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber are not
            // filled from the versioned source, so they keep the values the unversioned object is
            // constructed with.
            mapperCfg.CreateMap<VersionedOriginalDataElements, UnversionedOriginalDataElements>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
                .ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore())
                ;

            // ParentContainer and Ep2Extensions are left unset here, so a freshly mapped versioned
            // container is not attached to a parent.
            mapperCfg.CreateMap<UnversionedOriginalDataElements, VersionedOriginalDataElements>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
