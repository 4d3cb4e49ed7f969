/*
 * Wires up two-way AutoMapper conversion between the 0510 and unversioned CommunicationAddress
 * containers, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        /// <summary>
        /// Adds both maps to the shared configuration expression. When mapping into the 0510 type,
        /// Ep2Extensions and ParentContainer are ignored, so those members keep the values already
        /// on the destination object instead of being overwritten from the unversioned source.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //Versioned -> Unversioned..
            mapperCfg.CreateMap<VersionedContainer.CommunicationAddress, UnversionedContainer.CommunicationAddress>();

            //Unversioned -> Versioned..
            mapperCfg.CreateMap<UnversionedContainer.CommunicationAddress, VersionedContainer.CommunicationAddress>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
