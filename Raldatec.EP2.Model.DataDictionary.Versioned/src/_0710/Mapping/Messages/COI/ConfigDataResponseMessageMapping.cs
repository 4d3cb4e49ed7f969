namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI
{
  #region Directives

  using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
  using AutoMapper;
  using AutoMapper.Configuration;

  #endregion

  /// <summary>
  /// Automapper Table for ConfigDataResponseMessage
  /// </summary>
  public static class ConfigDataResponseMessageMapping
  {
    #region Public Methods and Operators

    /// <summary>
    ///  Maps the members of ConfigDataResponsMessage
    /// </summary>
    /// <param name="mapperCfg">
    /// The configuration
    /// </param>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // 1. ConfigDataResponse

      mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, Versioned._0710.Messages.COI.ConfigDataResponse>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
        .ForMember(x => x.AcquirerInitServerData, opt => opt.MapFrom(c => c.AcquirerInitServerData))
        .ForMember(x => x.TerminalConfigData, opt => opt.MapFrom<Unversioned.Container.TerminalConfigData>(c => c.TerminalConfigData));

      // 2. ConfigDataResponseMessage

      mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, Versioned._0710.Messages.COI.ConfigDataResponseMessage>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
        .ForMember(x => x.ConfigDataResponse, opt => opt.MapFrom(c => c));

      // 3. Map Versioned to Unversioned

      mapperCfg.CreateMap<Versioned._0710.Messages.COI.ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerId))
        .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
        .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataResponse.AdminData))
        .ForMember(dst => dst.DataRequestType, opt => opt.Ignore())
        .ForMember(dst => dst.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
        .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData));
    }

    #endregion
  }
}
