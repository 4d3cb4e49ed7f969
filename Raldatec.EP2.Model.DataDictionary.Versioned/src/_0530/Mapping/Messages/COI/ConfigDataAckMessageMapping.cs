/*
 * Registers AutoMapper maps that turn the unversioned COI ConfigDataAck into the 0530 versioned
 * message wrapper and its inner ConfigDataAck, and that turn the wrapper back into the unversioned
 * type. Going forward, the whole source object feeds the wrapper's ConfigDataAck member, which
 * AutoMapper resolves through the second map. Going back, MessageNumber, SCId and AcquirerId are
 * read from the wrapper's nested ConfigDataAck.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.COI
{
	public static class ConfigDataAckMessageMapping
	{
		/// <summary>
		/// Call this on the configuration expression before the mapper is built, so these maps are
		/// part of it.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			/* unversioned --> versioned */            
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataAck, Versioned._0530.Messages.COI.ConfigDataAckMessage>()
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
				.ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore())
				.ForMember(
                    x => x.ConfigDataAck,
                    opt => opt.MapFrom(y => y));
			
            // Other members map by matching names; ParentContainer and Ep2Extensions are ignored,
            // so they keep their default values after mapping.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck,
					DataDictionary.Versioned._0530.Messages.COI.ConfigDataAck>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore())
				.ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore());
				
            /* versioned --> unversioned */
            mapperCfg.CreateMap<Versioned._0530.Messages.COI.ConfigDataAckMessage, 
                    DataDictionary.Unversioned.Messages.COI.ConfigDataAck>()
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber)) 
                .ForMember(
                    dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(
                    dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
	}
}
