/*
 * Registers AutoMapper maps between the 0530 versioned COI config data request message, its nested
 * request, and the unversioned config data request. Reading a versioned message flattens the
 * fields of its nested ConfigDataRequest onto the unversioned object. Writing goes the other way:
 * the whole unversioned object becomes the nested request, so the second map depends on the third
 * being registered in the same configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using ConfigDataRequestVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI.ConfigDataRequest;
using ConfigDataRequestUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataRequestMessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI.ConfigDataRequestMessage;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
{
    /// <summary>
    /// Holds no state; its only job is to add maps to a configuration that the caller supplies.
    /// </summary>
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Adds three maps to mapperCfg. The configuration still has to be built by the caller
        /// before any of these maps can be used.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Every mapped field is read through src.ConfigDataRequest. ContactlessKernelId is
            // ignored, so it keeps whatever default the destination gives it when reading this
            // version.
            mapperCfg.CreateMap<ConfigDataRequestMessageVersioned, ConfigDataRequestUnversioned>()
                .ForMember(dst => dst.AcquirerId,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))


                .ForMember(dst => dst.CommunicationType,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))


                .ForMember(dst => dst.ConfigDataObject,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))


                .ForMember(dst => dst.ContactlessKernelId,
                           opt => opt.Ignore())


                .ForMember(dst => dst.DataRequestType,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))


                .ForMember(dst => dst.MerchantId,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))


                .ForMember(dst => dst.MessageNumber,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))


                .ForMember(dst => dst.SCId,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))


                .ForMember(dst => dst.TerminalId,
                           opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))


                ; // Close method call

            // The ConfigDataRequest member uses the whole unversioned source, so AutoMapper
            // converts it with the map registered below. ParentContainer and Ep2Extensions are
            // ignored, so they are not filled in from the unversioned source.
            mapperCfg.CreateMap<ConfigDataRequestUnversioned, ConfigDataRequestMessageVersioned>()
                .ForMember(dst => dst.ParentContainer,
                           opt => opt.Ignore())


                .ForMember(dst => dst.Ep2Extensions,
                           opt => opt.Ignore())


                .ForMember(dst => dst.ConfigDataRequest,
                           opt => opt.MapFrom(src => src))


                ; // Close method call


            // Other members map by matching names. The two ignored members keep their defaults,
            // and ignoring them stops AutoMapper from reporting them as unmapped.
            mapperCfg.CreateMap<ConfigDataRequestUnversioned, ConfigDataRequestVersioned>()
                .ForMember(dst => dst.ParentContainer,
                           opt => opt.Ignore())


                .ForMember(dst => dst.Ep2Extensions,
                           opt => opt.Ignore())


                ; // Close method call


        } // End of CreateMap

	} // End of ConfigDataRequestMessageMapping

} // End of namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
