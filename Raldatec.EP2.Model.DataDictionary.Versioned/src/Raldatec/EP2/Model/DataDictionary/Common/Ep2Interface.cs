/*
 * Defines the EP2 interfaces as Enumeration values that also carry an asymmetric key type, the
 * expected XML namespace prefix, the root element name and extra namespaces. A process-wide static
 * list acts as the registry: Register and RegisterIfNotYetRegistered add to it, and List,
 * FromString and FromId read only from it, so an interface can be found by name or Id only after
 * it has been registered. Validate checks a message's prefix and root element against the
 * interface.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Common
{
    public class Ep2Interface : Enumeration
    {
        /// <summary>
        /// Starts empty; constructing an interface, including the six predefined ones below, does
        /// not add it here.
        /// </summary>
        private static readonly IList<Ep2Interface> AvailableInterfaces = new List<Ep2Interface>();

        /// <summary>
        /// The predefined interfaces, with Ids 0 to 5, get the default prefix "ep2" and root
        /// element "message" through the three-argument constructor.
        /// </summary>
        public static Ep2Interface Coi = new Ep2Interface(0, "Coi", AsymmetricKeyType.Coi);

        public static Ep2Interface Fe = new Ep2Interface(1, "Fe", AsymmetricKeyType.Fe);

        public static Ep2Interface MiRec = new Ep2Interface(2, "MiRec", AsymmetricKeyType.MiRec);

        public static Ep2Interface MiSubm = new Ep2Interface(3, "MiSubm", AsymmetricKeyType.MiSubm);

        public static Ep2Interface SiConfig = new Ep2Interface(4, "SiConfig", AsymmetricKeyType.SiConfig);

        public static Ep2Interface SiInit = new Ep2Interface(5, "SiInit", AsymmetricKeyType.SiInit);

        protected Ep2Interface() : base()
        { }

        public Ep2Interface(int id, string name, AsymmetricKeyType asymmetricKeyType, string messagePrefix, string rootElementName)
            : base(id, name)
        {
            AsymmetricKeyType = asymmetricKeyType;

            MessagePrefix = messagePrefix;

            RootElementName = rootElementName;

            AdditionalNamespaces = new List<string>();
        }

        public Ep2Interface(int id, string name, AsymmetricKeyType asymmetricKeyType) : this(id, name, asymmetricKeyType, Constants.Ep2XmlNamespacePrefix, Constants.Ep2XmlRootElementName)
        {
            AdditionalNamespaces = new List<string>();
        }

        /// <summary>
        /// Copies the given list, so later changes to the caller's list do not reach this
        /// interface.
        /// </summary>
        public Ep2Interface(int id, string name, AsymmetricKeyType asymmetricKeyType, string messagePrefix, string rootElementName, List<string> additionalNamespaces)
            : this(id, name, asymmetricKeyType, messagePrefix, rootElementName)
        {
            AdditionalNamespaces = new List<string>(additionalNamespaces);
        }

        /// <summary>
        /// Validate against exptected root element and namespace
        /// </summary>
        /// <param name="messagePrefix"></param>
        /// <param name="rootElementName"></param>
        public void Validate(string messagePrefix, string rootElementName)
        {
            // Both checks ignore case, and the prefix is checked first, so a message that is wrong
            // in both reports the prefix error.
            if (!MessagePrefix.Equals(messagePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Ep2ErrorException(ErrorCode.Ep2RootElemetNamespaceInvalid, $"Interface with ID: {Id} does not support prefix {messagePrefix} (Expected: {MessagePrefix})");
            }

            if (!RootElementName.Equals(rootElementName, StringComparison.OrdinalIgnoreCase))
            {
                throw new Ep2ErrorException(ErrorCode.Ep2RootElemetNotFound, $"Interface with ID: {Id} does not support root element {rootElementName} (Expected: {RootElementName})");
            }
        }

        /// <summary>
        /// Contains uses Enumeration.Equals, so any registered interface of the same type and Id
        /// counts as a duplicate, whatever its other properties are.
        /// </summary>
        public static void Register(Ep2Interface ep2Interface)
        {
            if (AvailableInterfaces.Contains(ep2Interface))
            {
                throw new NotSupportedException(string.Format("Interface with ID: {0} has already been defined", ep2Interface.Id));
            }
            AvailableInterfaces.Add(ep2Interface);
        }

        /// <summary>
        /// Adds the interface only if no equal one is registered, then compares the first
        /// registered entry with that Id against it property by property. Registering an identical
        /// interface twice succeeds, while re-registering Id 1 with a different prefix throws.
        /// </summary>
        public static void RegisterIfNotYetRegistered(Ep2Interface ep2Interface)
        {
            if (!AvailableInterfaces.Contains(ep2Interface))
            {
                AvailableInterfaces.Add(ep2Interface);
            }
            var newInterface = AvailableInterfaces.FirstOrDefault(i => i.Id == ep2Interface.Id);
            if (!Compare(newInterface, ep2Interface))
            {
                throw new NotSupportedException(string.Format("Interface with ID: {0} has already been defined with different properties", ep2Interface.Id));
            }
        }

        public static IEnumerable<Ep2Interface> List()
        {
            return AvailableInterfaces;
        }

        /// <summary>
        /// The name match ignores case; Single throws if no registered interface, or more than one,
        /// matches.
        /// </summary>
        public static Ep2Interface FromString(string roleString)
        {
            return List().Single(r => string.Equals(r.Name, roleString, StringComparison.OrdinalIgnoreCase));
        }

        public static Ep2Interface FromId(int value)
        {
            return List().Single(r => r.Id == value);
        }

        /// <summary>
        /// Strings are compared ordinally and with case, unlike in Validate, and
        /// AdditionalNamespaces takes no part.
        /// </summary>
        public static bool Compare(Ep2Interface a, Ep2Interface b)
        {
            return a.AsymmetricKeyType == b.AsymmetricKeyType
                && a.MessagePrefix == b.MessagePrefix
                && a.RootElementName == b.RootElementName
                && a.Id == b.Id
                && a.Name == b.Name;
        }

        public AsymmetricKeyType AsymmetricKeyType { get; set; }
        public string MessagePrefix { get; private set; }
        public string RootElementName { get; private set; }
        public List<string> AdditionalNamespaces { get; set; }
    }
}
