namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    /// <summary>
    /// The life cycle of a hook consists of three hook points.
    /// The hook points are BeforeSendMessage, AfterResponseReceived and AfterResponseDeserialization.
    /// <para>
    /// The following table shows the types of valid hooks providers and possible hook points:
    /// </para>
    /// <table>
    ///     <tr>
    ///         <th>HookPoint</th>
    ///         <th>XmlTransformHook</th>
    ///         <th>StreamTransformHook</th>
    ///         <th>ResponseValidationHook</th>
    ///     </tr>
    ///     <tr>
    ///         <td>BeforeSendMessage</td>
    ///         <td>valid</td>
    ///         <td>invalid</td>
    ///         <td>invalid</td>
    ///     </tr>
    ///     <tr>
    ///         <td>AfterResponseReceived</td>
    ///         <td>valid</td>
    ///         <td>valid</td>
    ///         <td>invalid</td>
    ///     </tr>
    ///     <tr>
    ///         <td>AfterResponseDeserialization</td>
    ///         <td>invalid</td>
    ///         <td>invalid</td>
    ///         <td>valid</td>
    ///     </tr>
    /// </table>
    /// <para>
    /// Please note that multiple hooks of the same type with the same hook point are possible
    /// resulting in one single call each in the specified order which is described in the enum value definition.
    /// </para>
    /// </summary>
    public enum HookPoint
    {
        /// <summary>
        /// This hook point provides an XElement representing the outgoing message and
        /// allows modification before being serialized.
        /// <para>
        /// Use this hook point if you want to transform the /Ep2/message/message of an ep2 host message.
        /// </para>
        /// </summary>
        BeforeSendMessage,

        /// <summary>
        /// This hook point provides the incoming byte stream as<see cref="System.IO.Stream"/> and
        /// allows modifications before being deserialized.
        /// </summary>
        AfterResponseReceived,

        /// <summary>
        /// The hook point provides the deserialized conversation, containing the incoming
        /// and outgoing messages and allows validation.
        /// <para>
        /// By throwing an appropriate exception the flow can be aborted.
        /// </para>
        /// </summary>
        AfterResponseDeserialization
    }
}
