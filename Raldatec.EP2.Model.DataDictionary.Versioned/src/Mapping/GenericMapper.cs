/*
 * Serves as the base for mappers between message models and container trees. MapOutgoing lets the
 * subclass build the outgoing container, then walks it recursively by reflection. The walk sets
 * each child container's ParentContainer to the container holding it, so these links exist before
 * the result is returned.
 */
using System.Linq;
using System.Reflection;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping
{
    public abstract class GenericMapper
    {
        public T MapOutgoing<S, T>(S message) where T : Ep2Container
        {
            var mapped = MapSepcificEp2VersionOutgoing<S, T>(message);
            SetParentContainers(mapped);
            return mapped;
        }

        private void SetParentContainers(Ep2Container container)
        {
            if (container == null)
            {
                return;
            }
            // Skipping ParentContainer keeps the walk from climbing back to the parent and
            // recursing without end; Ep2Extensions is skipped as well.
            foreach (var propertyInfo in container.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.Name != "ParentContainer" && p.Name != "Ep2Extensions"))
            {
                // Only properties typed as a container are followed, so containers held inside
                // lists get no parent link here.
                if (typeof(Ep2Container).IsAssignableFrom(propertyInfo.PropertyType) && propertyInfo.GetValue(container) is Ep2Container childContainer)
                {
                    childContainer.ParentContainer = container;
                    SetParentContainers(childContainer);
                }
            }
        }

        public abstract T MapIncoming<T>(Ep2Container message) where T : new();

        public abstract T MapSepcificEp2VersionOutgoing<S, T>(S message) where T : Ep2Container;
    }
}
