namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

    /// <summary>
    /// Provides client side services for all EP2 interface.
    /// To be used from any component that has to communicate with the server.
    /// <remarks>This interface is not thread safe; create a new instance if you intend to use it from different threads. The serializer is not thread safe</remarks>
    /// </summary>
    public interface IEp2ModelRepositoryClientSide
    {
        /// <summary>
        /// Get the appropriate <see cref="ICoiSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ICoiSerializerClientSide GetCoiSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IFeSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IFeSerializerClientSide GetFeSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiRecSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiRecSerializerClientSide GetMiRecSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiSubmDeserializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiSubmDeserializerClientSide GetMiSubmDeserializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IMiSubmSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        IMiSubmSerializerClientSide CreateMiSubmSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="ISiConfigSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ISiConfigSerializerClientSide GetSiConfigSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="ISiInitSerializerClientSide"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The ep 2 version.
        /// </param>
        /// <returns>
        /// The serializer instance.
        /// </returns>
        ISiInitSerializerClientSide GetSiInitSerializer(string ep2Version);

        /// <summary>
        /// Get the appropriate <see cref="IErrorNotificationSerializer"/> serializer for the given EP2 version.
        /// </summary>
        /// <param name="ep2Version">
        /// The version of EP2.
        /// </param>
        /// <returns>The serializer instance.</returns>
        IErrorNotificationSerializer GetErrorNotificationSerializer(string ep2Version);
    }
}
