/*
 * Registers AutoMapper maps in both directions for TerminalApplicationConfigDataECommerce between
 * the _0501 and unversioned models. Some members are skipped, and the transaction functions bitmap
 * is shortened for the _0501 form.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ApplicationConfigurationVersion and InstallmentCapability are ignored when mapping
            // to the unversioned type, so this map does not set them.
            mapperCfg.CreateMap<_0501.Container.TerminalApplicationConfigDataECommerce, Unversioned.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

            // Only the first two bitmap entries are copied. A four-entry array becomes two
            // entries, and a one-entry array is copied whole because Take stops at the end.
            mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigDataECommerce, _0501.Container.TerminalApplicationConfigDataECommerce>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
        }
    }
}
