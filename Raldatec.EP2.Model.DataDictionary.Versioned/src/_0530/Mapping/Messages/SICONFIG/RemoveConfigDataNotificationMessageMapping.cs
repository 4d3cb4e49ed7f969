/*
 * Registers AutoMapper type maps that convert the 0530 remove-config-data notification between its
 * versioned form and the flat unversioned notification. The versioned form is a message wrapper
 * holding an inner notification object. Going to unversioned, RemoveConfigData, SCId, TerminalId
 * and MessageNumber are each read through the wrapper's inner object. Going back takes two steps:
 * the wrapper map passes the whole unversioned object on, and the inner-object map fills the inner
 * notification by name matching. ParentContainer and Ep2Extensions appear only on the versioned
 * types and are ignored in both maps that target them. Call CreateMap on the configuration
 * expression before the mapper configuration is built.
 */
using System.Collections.Generic;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds three maps to the given configuration. The wrapper map needs the inner-object map
        /// when a mapping runs, not when it is registered, so the order of these calls does not
        /// matter.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Every value is taken from the wrapper's inner RemoveConfigDataNotification. The
            // casts state each destination member type: an unversioned container type, long,
            // string and short.
            mapperCfg.CreateMap<Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Unversioned.Container.RemoveConfigData>>)(opt =>
                {
                    // The destination is the unversioned RemoveConfigData container type. Unless
                    // the source member already has that type, the same configuration must hold a
                    // map from the source type to it, or mapping fails.
                    opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData);
                }))
                .ForMember(dst => dst.SCId, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, long>>)(opt =>
                {
                    // With an expression-based MapFrom, a null inner notification gives this long
                    // its default of 0 instead of an exception.
                    opt.MapFrom(src => src.RemoveConfigDataNotification.SCId);
                }))
                .ForMember(dst => dst.TerminalId, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, string>>)(opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId);
                }))
                .ForMember(dst => dst.MessageNumber, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, short>>)(opt =>
                {
                    opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber);
                }));

            // The wrapper keeps whatever ParentContainer and Ep2Extensions its constructor gives
            // it. Ignoring both also keeps configuration validation from flagging them as
            // unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Model.DataDictionary.Versioned.Common.Ep2Container>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForMember(dest => dest.Ep2Extensions, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Dictionary<string, Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForMember(dest => dest.RemoveConfigDataNotification, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotification>>)(opt =>
                {
                    // Mapping the source object itself routes it through the map registered below,
                    // which builds the inner notification from the same unversioned fields.
                    opt.MapFrom(src => src);
                }));

            // Members not listed here are copied by name from the unversioned notification,
            // including the RemoveConfigData container.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned.Common.Ep2Container>>)(opt =>
                {
                    opt.Ignore();
                }))
                .ForMember(dest => dest.Ep2Extensions, (System.Action<IMemberConfigurationExpression<Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Model.DataDictionary.Versioned._0530.Messages.SICONFIG.RemoveConfigDataNotification, Dictionary<string, Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>>)(opt =>
                {
                    opt.Ignore();
                }));
        }
    }
}
