/*
 * Registers AutoMapper maps both ways between the _0520 and unversioned OriginalDataElements
 * containers, with exclusions in each direction.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class OriginalDataElementsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// ContactlessKernelId, TransactionDateTime and TransactionReferenceNumber on the
			// unversioned result keep their initial values after mapping.
			mapperCfg.CreateMap<_0520.Container.OriginalDataElements, Unversioned.Container.OriginalDataElements>()			
						.ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
						.ForMember(x => x.TransactionDateTime, opt => opt.Ignore())
						.ForMember(x => x.TransactionReferenceNumber, opt => opt.Ignore())
						;

			// The reverse map leaves ParentContainer and Ep2Extensions unset, as the other _0520
			// container mappings do.
			mapperCfg.CreateMap<Unversioned.Container.OriginalDataElements, _0520.Container.OriginalDataElements>()						
						.ForMember(x => x.ParentContainer, opt => opt.Ignore())
						.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						
						;
        }
    }
}
