/*
 * Marker attribute without members, usable at most once per class.
 */
using System;

namespace Raldatec.EP2.Model.Extensions
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SerializeAdditionalExtensionsAttribute : Attribute
    {
    }
}
