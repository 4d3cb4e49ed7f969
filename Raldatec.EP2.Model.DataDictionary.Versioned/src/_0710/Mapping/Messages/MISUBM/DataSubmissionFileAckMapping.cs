/*
 * Registers AutoMapper maps between the versioned acknowledgement wrapper, whose data sits in a
 * nested DataSubmissionFileAck, and the flat unversioned type. Reading flattens the nested fields.
 * Writing rebuilds the nesting through a second map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MISUBM
{
    public static class DataSubmissionFileAckMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Each destination field is read from the wrapper's nested object.
            mapperCfg.CreateMap<_0710.Messages.MISUBM.DataSubmissionFileAckMessage, Unversioned.Messages.MISUBM.DataSubmissionFileAck>()
.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.AcquirerId))
.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.TerminalId))
.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.DataSubmissionFileAck.PmsId))
.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DataSubmissionFileAck.MessageNumber));

            // Mapping src itself into DataSubmissionFileAck makes AutoMapper fill the nested
            // object with the map below. ParentContainer stays unset.
            mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileAck, _0710.Messages.MISUBM.DataSubmissionFileAckMessage>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.DataSubmissionFileAck, opt => opt.MapFrom(src => src));


            // Members other than ParentContainer are matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.MISUBM.DataSubmissionFileAck, _0710.Messages.MISUBM.DataSubmissionFileAck>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }

}
