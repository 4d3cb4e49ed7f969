/*
 * Registers two-way AutoMapper maps between the versioned and unversioned Installment containers,
 * copying members that share a name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

using AutoMapper;
using AutoMapper.Configuration;

using xml = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class InstallmentMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Installment, Unversioned.Container.Installment>();
            // Building the versioned container skips ParentContainer and Ep2Extensions, which are
            // left unset.
            mapperCfg.CreateMap<Unversioned.Container.Installment, Installment>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
	}
}
