/*
 * Registers AutoMapper type maps that convert the 0530 remove-config-data acknowledgement between
 * two shapes: the versioned form is a message wrapper holding an inner acknowledgement object, and
 * the unversioned form is flat. Going to unversioned, each field is read through the wrapper's
 * inner object. Going back takes two steps: the wrapper map hands the whole unversioned object to
 * the inner-object map. Extension and parent-container members exist only on the versioned side
 * and are ignored in both inner and wrapper maps. CreateMap must run on the configuration
 * expression before the mapper configuration is built.
 */
using System;
using System.Collections.Generic;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration. The second map depends on the third, but
        /// AutoMapper resolves maps only when the configuration is built, so the order they are
        /// registered in here does not change the result.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each cast fixes the destination member type (long, string, short) for its option
            // lambda. The values come from the wrapper's inner RemoveConfigDataAck, so a wrapper
            // whose inner object has SCId 7 yields an unversioned SCId of 7.
            mapperCfg.CreateMap<Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck, long>>)(opt =>
                {
                    // Because this is an expression-based MapFrom, a null inner object makes
                    // AutoMapper assign the member's default, 0 here, instead of throwing.
                    opt.MapFrom(src => src.RemoveConfigDataAck.SCId);
                }))
                .ForMember(dest => dest.TerminalId, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck, string>>)(opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId);
                }))
                .ForMember(dest => dest.MessageNumber, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck, short>>)(opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber);
                }));

            // The new wrapper keeps whatever Ep2Extensions and ParentContainer it is constructed
            // with. Ignoring them also stops configuration validation from reporting them as
            // unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, System.Collections.Generic.Dictionary<string, Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForMember(dst => dst.ParentContainer, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Model.DataDictionary.Versioned.Common.Ep2Container>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForMember(dst => dst.RemoveConfigDataAck, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAckMessage, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAck>>)(opt =>
                {
                    // Passing the whole source makes AutoMapper build the inner object with the
                    // map registered below, so SCId, TerminalId and MessageNumber land there and
                    // not on the wrapper itself.
                    opt.MapFrom(src => src);
                }));

            // Members not named here are filled by AutoMapper's name matching, which is how the
            // three shared fields reach the inner object. Each path is a single member, so
            // ignoring it works as a member option would.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0530.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, (System.Action<IPathConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAck, System.Collections.Generic.Dictionary<string, Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForPath(dst => dst.ParentContainer, (System.Action<IPathConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataAck, Model.DataDictionary.Versioned.Common.Ep2Container>>)(opt =>
                {
                    opt.Ignore();
                }));
        }
    }
}
