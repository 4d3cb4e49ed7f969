/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and its EP2 v5.2.0 form, in
 * which the acknowledgement sits inside a wrapping message object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {

      public static void CreateMap(MapperConfigurationExpression mapperCfg)
      {


        #region Mappings COI -> EP2 v5.2.0

        // The whole source object goes into the nested ConfigDataAck, which AutoMapper fills
        // through the inner-type map below; parent and extension members stay unset.
        mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0520.Messages.COI.ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

        mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0520.Messages.COI.ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

        #endregion

        #region Mappings EP2 v5.2.0 -> COI

        // Flattens the wrapper back by reading these three fields from its inner ConfigDataAck.
        mapperCfg.CreateMap<Versioned._0520.Messages.COI.ConfigDataAckMessage, Unversioned.Messages.COI.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));

        #endregion
      }
    }
}
