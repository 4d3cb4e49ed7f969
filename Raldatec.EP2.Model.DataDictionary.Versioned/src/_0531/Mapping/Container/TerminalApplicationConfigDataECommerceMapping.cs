/*
 * Registers both mapping directions for the e-commerce terminal application config data between
 * the unversioned model and the 0531 versioned model, excluding members the mapping must not fill.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    [ExcludeFromCodeCoverage]
    public class TerminalApplicationConfigDataECommerceMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {

            // InstallmentCapability is excluded when mapping into the unversioned type, so it is
            // never set from the versioned object.
            mapperCfg.CreateMap<VersionedContainer.TerminalApplicationConfigDataECommerce, UnversionedContainer.TerminalApplicationConfigDataECommerce>()
                .ForMember( x => x.InstallmentCapability, opt => opt.Ignore() );

            // Besides excluding Ep2Extensions and ParentContainer, this direction cuts the bitmap
            // to its first two elements. A four-element bitmap yields two, while one with two or
            // fewer elements is copied whole.
            mapperCfg.CreateMap<UnversionedContainer.TerminalApplicationConfigDataECommerce, VersionedContainer.TerminalApplicationConfigDataECommerce>()
                .ForMember( x => x.Ep2Extensions, opt => opt.Ignore() )
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember( x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom( y => y.ApplicationTrxFunctionsBitmap.Take( 2 ).ToArray() ) );
        }
    }
}
