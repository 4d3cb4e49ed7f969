/*
 * Registers two-way AutoMapper maps between the 0730 versioned data submission file
 * acknowledgement message and its flat unversioned form. Reading copies four fields out of the
 * nested payload. Writing maps the whole flat object into that payload, which works only because
 * the third map is registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Ep2MessageVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MISUBM;
using Ep2MessageUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Ep2ContainerVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Ep2ContainerUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening reads each destination field from the nested acknowledgement payload,
            // since the wrapper message itself holds none of them.
            mapperCfg.CreateMap<Ep2MessageVersioned.DataSubmissionFileAckMessage, Ep2MessageUnversioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // The flat object becomes the nested payload through the map below. The parent link is
            // left unset because the flat form has nothing to fill it.
            mapperCfg.CreateMap<Ep2MessageUnversioned.DataSubmissionFileAck, Ep2MessageVersioned.DataSubmissionFileAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));

            // Members other than the parent link are matched by name between the flat and
            // versioned payload types.
            mapperCfg.CreateMap<Ep2MessageUnversioned.DataSubmissionFileAck, Ep2MessageVersioned.DataSubmissionFileAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
