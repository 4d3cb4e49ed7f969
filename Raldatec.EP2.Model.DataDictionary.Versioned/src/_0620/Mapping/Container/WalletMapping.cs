/*
 * Registers the two AutoMapper maps that convert a Wallet container between its 6.20 versioned
 * form and the unversioned form.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Ep2Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Ep2Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class WalletMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                .CreateMap<Ep2Versioned.Wallet,
                    Ep2Unversioned.Wallet>();

            // Ignoring these two destination members also keeps AutoMapper's configuration
            // validation from reporting them as unmapped.
            mapperCfg
                .CreateMap<Ep2Unversioned.Wallet,
                    Ep2Versioned.Wallet>()
                // do not automap container's fields
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
