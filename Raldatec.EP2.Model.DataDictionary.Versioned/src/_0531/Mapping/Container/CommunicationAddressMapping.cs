/*
 * Adds two-way AutoMapper maps for the communication address container between the versioned and
 * unversioned models. Members with matching names are copied.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedModel.CommunicationAddress, UnversionedModel.CommunicationAddress>();
            // The reverse map does not fill the versioned extensions or parent container, so those
            // stay at the destination object's initial values.
            mapperCfg.CreateMap<UnversionedModel.CommunicationAddress, VersionedModel.CommunicationAddress>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }


}
