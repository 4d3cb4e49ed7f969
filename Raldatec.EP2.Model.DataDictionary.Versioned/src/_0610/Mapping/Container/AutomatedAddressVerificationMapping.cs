/*
 * Registers both directions of the address verification container mapping on an AutoMapper
 * configuration passed in by the caller.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// AutomatedAddressVerificationMapping.cs supports the bidirectional mapping of container.AutomateAddressVerification objects between the Unversioned and Versioned 06.10 Ep2Clients.
    /// </summary>
    public static class AutomatedAddressVerificationMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so these 06.10 members are not filled
            // from the unversioned source and keep whatever value the destination object already
            // has.
            mapperCfg.CreateMap<
                Unversioned.Container.AutomatedAddressVerification,
                Versioned._0610.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // This reverse map ignores no members, so AutoMapper fills each destination member
            // from a source member with a matching name.
            mapperCfg.CreateMap<
                Versioned._0610.Container.AutomatedAddressVerification,
                Unversioned.Container.AutomatedAddressVerification>();
        }
    }
}
