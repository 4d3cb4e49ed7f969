/*
 * Adds two-way AutoMapper conversion for ContactlessPanRetrievalData between the _0720 and
 * unversioned containers on the caller's configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class ContactlessPanRetrievalDataMapping 
    {
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
		    mapperCfg.CreateMap<ContactlessPanRetrievalData, Unversioned.Container.ContactlessPanRetrievalData>();

		    // The extension and parent-container members are ignored, so they are left unset
		    // rather than copied, and configuration validation does not report them as unmapped.
		    mapperCfg.CreateMap<Unversioned.Container.ContactlessPanRetrievalData, ContactlessPanRetrievalData>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

	    }
    }
}
