/*
 * Registers AutoMapper maps both ways between the versioned notification message and the flat
 * unversioned ActivateConfigDataNotification. Reading copies SCId, TerminalId and MessageNumber
 * out of the message's nested ActivateConfigDataNotification. Writing builds the message, then
 * hands the whole unversioned object to the third map to fill that nested part. The second map
 * therefore depends on the third being registered in the same configuration before the mapper is
 * built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG {
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    public static class ActivateConfigDataNotificationMessageMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
// Mapping : ActivateConfigDataNotificationMessage => ActivateConfigDataNotification_Unversioned

mapperCfg.CreateMap<
ActivateConfigDataNotificationMessage , 
Unversioned.ActivateConfigDataNotification>()
.ForMember(
	dst => dst.SCId,
	opt => {
		// Values come through the nested ActivateConfigDataNotification member, not from the
		// wrapper itself.
		opt.MapFrom(src => src.ActivateConfigDataNotification.SCId);
	}
)
.ForMember(
	dst => dst.TerminalId,
	opt => {
		opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId);
	}
)
.ForMember(
	dst => dst.MessageNumber,
	opt => {
		opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber);
	}
)
;
// Mapping : ActivateConfigDataNotification_Unversioned => ActivateConfigDataNotificationMessage

mapperCfg.CreateMap<
Unversioned.ActivateConfigDataNotification, 
ActivateConfigDataNotificationMessage>()
.ForMember(
	dest => dest.ParentContainer,
	opt => {
		// The wrapper's parent link and extensions are not filled from the unversioned object.
		opt.Ignore();
	}
)
.ForMember(
	dest => dest.Ep2Extensions,
	opt => {
		opt.Ignore();
	}
)
.ForMember(
	dest => dest.ActivateConfigDataNotification,
	opt => {
		// Mapping the source object as a whole lets AutoMapper pick the
		// unversioned-to-ActivateConfigDataNotification map below for the nested member.
		opt.MapFrom(src => src);//To simplify separation in N-src Mapping scenario
	}
)
;
// Mapping : ActivateConfigDataNotification_Unversioned => ActivateConfigDataNotification

mapperCfg.CreateMap<
Unversioned.ActivateConfigDataNotification, 
ActivateConfigDataNotification>()
.ForMember(
	dest => dest.ParentContainer,
	opt => {
		// Only these two members are excluded here, so the rest of the nested part is filled by
		// same-name matching.
		opt.Ignore();
	}
)
.ForMember(
	dest => dest.Ep2Extensions,
	opt => {
		opt.Ignore();
	}
)
;

	}
    }
}
