/*
 * Registers open-generic AutoMapper maps in both directions between Ep2EncryptedDataElement<> and
 * EncryptedDataElement<>, so each closed pair, such as the string forms, maps without its own
 * registration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Security;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping
{
    public static class EncryptedDataElementMapping
    {
        public static void CreateMap(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap(typeof(Ep2EncryptedDataElement<>), typeof(EncryptedDataElement<>));
            cfg.CreateMap(typeof(EncryptedDataElement<>), typeof(Ep2EncryptedDataElement<>));
        }
    }
}
