/*
 * Registers AutoMapper maps that convert between the versioned acknowledgement message, which
 * wraps its fields in a nested ActivateConfigDataAck, and the flat unversioned
 * ActivateConfigDataAck. The first map lifts SCId, TerminalId and MessageNumber out of the nested
 * part. The second map rebuilds the wrapper and relies on the third to fill its nested part.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG {
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    public static class ActivateConfigDataAckMessageMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
// Mapping : ActivateConfigDataAckMessage => ActivateConfigDataAck_Unversioned

mapperCfg.CreateMap<
ActivateConfigDataAckMessage , 
Unversioned.ActivateConfigDataAck>()
.ForMember(
	dest => dest.SCId,
	opt => {
		// Each value is read through the nested ActivateConfigDataAck member, not from the wrapper
		// itself.
		opt.MapFrom(src => src.ActivateConfigDataAck.SCId);
	}
)
.ForMember(
	dest => dest.TerminalId,
	opt => {
		opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId);
	}
)
.ForMember(
	dest => dest.MessageNumber,
	opt => {
		opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber);
	}
)
;
// Mapping : ActivateConfigDataAck_Unversioned => ActivateConfigDataAckMessage

mapperCfg.CreateMap<
Unversioned.ActivateConfigDataAck, 
ActivateConfigDataAckMessage>()
.ForMember(
	dst => dst.Ep2Extensions,
	opt => {
		// The unversioned object does not supply extensions or a parent link, so this map leaves
		// both unset.
		opt.Ignore();
	}
)
.ForMember(
	dst => dst.ParentContainer,
	opt => {
		opt.Ignore();
	}
)
.ForMember(
	dst => dst.ActivateConfigDataAck,
	opt => {
		// The whole unversioned object is handed on, and AutoMapper turns it into the nested part
		// through the unversioned-to-ActivateConfigDataAck map below, so both maps must be in one
		// configuration.
		opt.MapFrom(src => src);//To simplify separation in N-src Mapping scenario
	}
)
;
// Mapping : ActivateConfigDataAck_Unversioned => ActivateConfigDataAck

mapperCfg.CreateMap<
Unversioned.ActivateConfigDataAck, 
ActivateConfigDataAck>()
.ForPath(
	dst => dst.Ep2Extensions,
	opt => {
		// Fields other than these two are left to AutoMapper's default matching by name.
		opt.Ignore();
	}
)
.ForPath(
	dst => dst.ParentContainer,
	opt => {
		opt.Ignore();
	}
)
;

	}
    }
}
