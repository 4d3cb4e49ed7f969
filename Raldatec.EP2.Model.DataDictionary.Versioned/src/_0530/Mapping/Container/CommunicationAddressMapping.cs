/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned communication
 * address containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0530.Container.CommunicationAddress, Model.DataDictionary.Unversioned.Container.CommunicationAddress>();

            // ParentContainer and Ep2Extensions are ignored on the way back, so AutoMapper leaves
            // them unassigned and does not report them as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.CommunicationAddress, Model.DataDictionary.Versioned._0530.Container.CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
