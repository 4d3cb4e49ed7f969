/*
 * Registers AutoMapper maps in both directions between the 0510 versioned remove-config
 * acknowledgement message and its unversioned model. The versioned message keeps its fields in a
 * nested inner acknowledgement element. Reading flattens them out of that element, and writing
 * builds the element from the whole unversioned object through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using ModelUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    using Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages;

    public static class RemoveConfigDataAckMessageMapping
    {
        #region Public Methods

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // SCId, TerminalId and MessageNumber are read from the nested element rather than the
            // wrapper; members not listed here are matched by name.
            mapperCfg.CreateMap<Messages.SICONFIG.RemoveConfigDataAckMessage,
                ModelUnversioned.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // Extensions and parent container are left at their defaults, and the inner element is
            // filled from the entire source object using the map below.
            mapperCfg.CreateMap<ModelUnversioned.Messages.SICONFIG.RemoveConfigDataAck,
                    Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // Other members of the inner element are copied by name from the unversioned
            // acknowledgement.
            mapperCfg.CreateMap<ModelUnversioned.Messages.SICONFIG.RemoveConfigDataAck,
                Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }

        #endregion
    }
}
