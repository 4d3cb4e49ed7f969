namespace Raldatec.EP2.Model.Extensions
{
    using System.Xml.Linq;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

    /// <summary>
    /// EP2 Extension frontend mapper interface.
    /// </summary>
    public interface IEp2ModelExtensionFrontendMapper
    {
        /// <summary>
        /// Maps an EP2 model class to a domain object.
        /// </summary>
        /// <param name="ep2ModelObject">The EP2 model class</param>
        /// <returns>The EP2 extension domain object.</returns>
        Ep2ExtensionModelObjectBase Map(Ep2Container ep2ModelObject);

        /// <summary>
        /// Maps an EP2 Extension domain object to an EP2 model class.
        /// </summary>
        /// <param name="ep2Version">The EP2 version</param>
        /// <param name="domainObject">The EP2 extension domain object.</param>
        /// <returns>The EP2 message class.</returns>
        Ep2Container Map(string ep2Version, Ep2ExtensionModelObjectBase domainObject);

        #region SetValues in additional extension models

        /// <summary>
        /// Set values for additional extension in serialization process
        /// </summary>
        /// <param name="ep2ModelObject">The EP2 model object</param>
        void SetAdditionalExtensionsForSerialization(Ep2Container ep2ModelObject);

        /// <summary>
        /// Set values for additional extension in serialization process
        /// </summary>
        /// <param name="domainObject">the domain object</param>
        void SetExtensionValuesInDomainObject(object domainObject);

        #endregion

        /// <summary>
        /// Prepare model for mapping.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        void PrepareModelForMapping(object domainObject);
    }
}
