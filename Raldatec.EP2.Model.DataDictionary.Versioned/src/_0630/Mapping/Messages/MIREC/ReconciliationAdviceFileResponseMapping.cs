/*
 * Registers AutoMapper maps that turn the reconciliation advice file response message into the
 * flat unversioned ReconciliationAdviceFileResponse and back. The message wraps a nested _0630
 * response. Reading copies the extensions and message number out of that nested response, and
 * writing builds it from the flat object through the third map. The header is not read, and on
 * writing the detail is replaced by a fresh object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt =>
                {
                    opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions);
                })
                .ForMember(dest => dest.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber);
                })
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt =>
                {
                    opt.Ignore();
                });

            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt =>
                {
                    // Extensions go onto the nested response instead, where the map below copies
                    // them by name, matching where the forward map reads them.
                    opt.Ignore();
                })
                .ForMember(dest => dest.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt =>
                {
                    opt.MapFrom(src => src);
                });

            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, _0630.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt =>
                {
                    // No source field is copied in, so every mapped response gets a new, empty
                    // detail object regardless of the flat input.
                    opt.MapFrom(src => new _0630.Container.ReconciliationAdviceFileDetail()
                    {
                    });
                });
        }
    }
}
