namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MIREC {
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.Extensions;
    using AutoMapper.Configuration;

    using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;
    using MessageReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC.ReconciliationAdviceFileResponseMessage;

    /// <summary> Represents the AutoMapper type map configuration for mappings of the versioned 0620 Reconciliation Advice File Response message to the unversioned Reconciliation Advice File Response container object. </summary>
    public class ReconciliationAdviceFileResponseMapping {
        /// <summary> Configures the send and receive mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Registers both directions of the response mapping on the same configuration. The
            // send map reads through the nested ReconciliationAdviceFileResponse. The receive map
            // rebuilds that nested object through the intermediary map registered in the receive
            // step.
            ReconciliationAdviceFileResponseMapping.ConfigSendMapping(mapperCfg);
            // The receive map fills the nested response from the whole container, and it relies on
            // the intermediary map registered here. Ep2Extensions is ignored on the outer message
            // during receive, while the send side reads extensions from the nested response.
            // Keeping this split avoids copying extensions onto both levels.
            ReconciliationAdviceFileResponseMapping.ConfigReceiveMapping(mapperCfg);
        }


        /// <summary> Configures the send mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        private static void ConfigSendMapping(MapperConfigurationExpression mapperCfg) {
            // Container
            mapperCfg.CreateMap<MessageReconciliationAdviceFileResponse, ReconciliationAdviceFileResponse>()
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                     .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                     .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());
        }


        /// <summary> Configures the receive mapping configuration. </summary>
        /// <param name="mapperCfg"> The automapper expression required for configuration. </param>
        private static void ConfigReceiveMapping(MapperConfigurationExpression mapperCfg) {
            // Message
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, MessageReconciliationAdviceFileResponse>()
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src)); // Container

            // Intermediary
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, Versioned._0620.Messages.MIREC.ReconciliationAdviceFileResponse>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new Versioned._0620.Container.ReconciliationAdviceFileDetail()));
        }
    }
}
