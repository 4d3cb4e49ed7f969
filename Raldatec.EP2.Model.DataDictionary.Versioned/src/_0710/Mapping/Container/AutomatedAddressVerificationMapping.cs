/*
 * Registers AutoMapper maps in both directions between the unversioned and 0710 versioned address
 * verification containers; the mapper configuration expression it receives must be passed in.
 */
using AutoMapper.Configuration;
using DdStar = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AutomatedAddressVerification;
using ProjB = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AutomatedAddressVerification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AutomatedAddressVerificationMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
           // ParentContainer and Ep2Extensions are ignored, so the mapper leaves them unset
           // instead of filling them from the source.
           mapperCfg.CreateMap<DdStar, ProjB>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // The reverse map uses default name matching, with no members ignored.
            mapperCfg.CreateMap<ProjB, DdStar>();
        }
    }
}
