/*
 * Builds one shared AutoMapper configuration on first use. It registers a profile that maps
 * RafFileEntry to RafFile in both directions.
 */
using AutoMapper;

using System.Xml;

using Raldatec.EP2.RafCollector.Module.Contracts;

using Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml
{
    internal static class AtomapperConfiguration
    {
        private static MapperConfiguration mapperConfiguration;
        public static MapperConfiguration Mapper
        {
            get
            {
                // The outer check skips the lock once the configuration exists. The inner check
                // stops two threads that both passed the outer check from each building one.
                if (mapperConfiguration == null)
                {
                    lock (typeof(AutomapperProfile))
                    {
                        if (mapperConfiguration == null)
                        {
                            mapperConfiguration = new MapperConfiguration(cfg => cfg.AddProfile<AutomapperProfile>());
                        }
                    }
                }
                return mapperConfiguration;
            }
        }
    }

    internal class AutomapperProfile : Profile
    {
        public AutomapperProfile()
        {
            // ReverseMap also adds the RafFile to RafFileEntry mapping.
            CreateMap<RafFileEntry, RafFile>().ReverseMap();

        }
    }
}
