namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using EP2.Model.DataDictionary.Versioned.Common;
    using EP2.Model.DataDictionary.Versioned._0510.Container;

    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// <see cref="TransactionRange"/> mapping
    /// </summary>
    public static class TransactionRangeMapping
    {
        /// <summary>
        ///Create a map to Transfer up and down between standard <see cref="TransactionRange"/> and <see cref="TransactionRange"/> class 
        /// </summary>
        /// <param name="mapperCfg">mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading into the neutral model by member name only. A member added on one side
            // without a same-named partner is not carried over.
            mapperCfg.CreateMap<TransactionRange, Unversioned.Container.TransactionRange>();

            // Writing back to this version. Ep2Extensions and ParentContainer are ignored so that
            // mapping never touches them; every other member is mapped by name.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // mailbox parent
                .ForMember(x => x.ParentContainer, opt => opt.Ignore()); // mailbox parent
        }
    }
}
