/*
 * Marks a class as an EP2 response message; it carries no settings.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class Ep2ResponseMessageAttribute : Attribute
    {
    }
}
