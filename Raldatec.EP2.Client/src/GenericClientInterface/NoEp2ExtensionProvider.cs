/*
 * Extension provider that offers no extensions: each call returns a new empty collection, and no
 * frontend mapper exists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public class NoEp2ExtensionProvider : IEp2ModelExtensionProvider
   {
      public Dictionary<string, Assembly> GetExtensionAssemblies()
      {
         return new Dictionary<string, Assembly>();
      }

      public IEp2ModelExtensionFrontendMapper GetFrontendMapper(string xmlNamespace)
      {
         // Returns null for any namespace, so callers must treat a missing mapper as the normal
         // case.
         return null;
      }

      public ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper> GetFrontendMappers()
      {
         return new ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper>(new Dictionary<string, IEp2ModelExtensionFrontendMapper>());
      }
   }
}
