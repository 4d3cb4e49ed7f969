namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MIREC {
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using AutoMapper.Configuration;
    using ContainerRafRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC.RafRequest;
    using MessageRafRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC.ReconciliationAdviceFileRequestMessage;

    /// <summary> Represents the AutoMapper type map configuration for mapping of the versioned 0620 Reconciliation Advice File Request message to the unversioned Reconciliation Advice File Request container object. </summary>
    public static class ReconciliationAdviceFileRequestMapping {
        /// <summary> Configures the send and receive mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Registers both directions on the same configuration. The two calls are independent,
            // so their order carries no meaning. Together they supply all three maps this message
            // needs: the message-to-container map for send, and the container-to-message and
            // container-to-RafRequest maps for receive.
            ReconciliationAdviceFileRequestMapping.ConfigSendMapping(mapperCfg);
            // The receive side maps RafRequest from the whole container, and AutoMapper resolves
            // that member through the intermediary map registered here. If that map is dropped,
            // the configuration has no map for that member type, so mapping the message fails.
            ReconciliationAdviceFileRequestMapping.ConfigReceiveMapping(mapperCfg);
        }


        /// <summary> Configures the send mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        private static void ConfigSendMapping(MapperConfigurationExpression mapperCfg) {
            // Map message to container
            mapperCfg.CreateMap<MessageRafRequest, ReconcilationAdviceFileRequest>()
                     .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                     .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                     .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                     .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                     .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                     .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));
        }


        /// <summary> Configures the receive mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        private static void ConfigReceiveMapping(MapperConfigurationExpression mapperCfg) {
            // Container
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, MessageRafRequest>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            // Intermediary
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ContainerRafRequest>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
