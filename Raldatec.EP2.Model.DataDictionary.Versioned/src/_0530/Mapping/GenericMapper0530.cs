/*
 * Translates between 0530 message containers and domain objects with one AutoMapper mapper, which
 * the constructor builds and validates, so a bad configuration throws at construction. Both map
 * methods call every frontend mapper from the extension provider: incoming mapping calls them
 * after the container is mapped onto a new T, and outgoing mapping calls them before the source is
 * mapped.
 */
using System;
using System.Runtime.CompilerServices;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping
{
    public class GenericMapper0530 : GenericMapper
    {
        private readonly AutoMapper.IMapper mapper;
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        public GenericMapper0530( IEp2ModelLogger logger,
                                  IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                  IInternationalizationConfiguration internationalizationConfiguration )
        {
            // NOTE - allowing the evpmodel to contain null Lists/Arrays
            // Note - disallow missing mapping types to avoid creation of unnecessary TypeMaps
            AutoMapper.Configuration.MapperConfigurationExpression mappingConfigExpression =
                new AutoMapper.Configuration.MapperConfigurationExpression
                {
                    AllowNullCollections = true, CreateMissingTypeMaps = false
                };

            MappingConfigurator.CreateMaps( logger, mappingConfigExpression, ep2ModelExtensionProvider,
                                            internationalizationConfiguration );
            AutoMapper.MapperConfiguration configuration =
                new AutoMapper.MapperConfiguration( mappingConfigExpression );
            // Throws if any destination member is left unmapped, so a broken map stops
            // construction instead of failing on a later message.
            configuration.AssertConfigurationIsValid();
            this.mapper = configuration.CreateMapper();
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
        }

        public override T MapIncoming<T>( Ep2Container message )
        {
            // T needs a public parameterless constructor; the mapper fills this instance rather
            // than creating one of its own.
            T t = Activator.CreateInstance<T>();

            // The runtime type selects the map for the concrete container class, not the map for
            // Ep2Container.
            this.mapper.Map( message, t, message.GetType(), typeof(T) );

            // Runs after the main mapping, so the extension values it writes are not overwritten
            // by that mapping.
            foreach( var value in this.ep2ModelExtensionProvider.GetFrontendMappers() )
            {
                value.Value.SetExtensionValuesInDomainObject( t );
            }

            return t;
        }

        public override T MapSepcificEp2VersionOutgoing<S, T>( S message )
        {
            foreach( var value in this.ep2ModelExtensionProvider.GetFrontendMappers() )
            {
                value.Value.PrepareModelForMapping( message );
            }

            return this.mapper.Map<T>( message );
        }
    }
}
