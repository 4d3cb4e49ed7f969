using System;
using System.Reflection;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    /// <summary>
    /// This static class is used to convert ep2Container properties from the domain model.
    /// </summary>
    /// <remarks>
    /// When the target frontend version implements a property from a newer version, its value is not available
    /// during the mapping step if the newer container is not the source of the mapping. To counter this it is
    /// neccessary to get the value for that property from the parent container. This class provides methods
    /// which handle this step.
    /// </remarks>
    public static class Ep2ContainerPropertyConverter<T>
    {
        /// <summary>
        /// Resolves the property on the given container first and falls back to its parent chain
        /// only when the property is not declared; the caller names the property as a string.
        /// </summary>
        public static T Convert(Ep2Container ep2Container, string property)
        {
            return GetValue(ep2Container, property);
        }

        /// <summary>
        /// Recurses up ParentContainer and returns default(T) once the chain ends. A missing
        /// property therefore yields null for a nullable T instead of throwing.
        /// </summary>
        private static T GetValue(Ep2Container ep2Container, string property)
        {
            if (ep2Container == null)
            {
                return default(T);
            }

            PropertyInfo propertyInfo = GetPropertyInfo(ep2Container, property);
            if (propertyInfo == null)
            {
                return GetValue(ep2Container.ParentContainer, property);
            }

            // A property that exists but holds null returns null here; the parent is not consulted
            // in that case.
            return (T)propertyInfo.GetValue(ep2Container);
        }

        private static PropertyInfo GetPropertyInfo(Ep2Container ep2Container, string property)
        {
            // Matching by return type finds only a property of exactly type T. For a nullable T
            // such as short?, the second lookup also accepts a property declared as plain short.
            PropertyInfo propertyInfo = ep2Container.GetType().GetProperty(property, typeof(T));

            if (propertyInfo == null && IsNullableType(typeof(T)))
            {
                propertyInfo = ep2Container.GetType().GetProperty(property, Nullable.GetUnderlyingType(typeof(T)));
            }

            return propertyInfo;
        }

        private static bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
    }
}
#pragma warning restore 1591
