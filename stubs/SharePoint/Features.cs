// Stand-in for the SharePoint server object model (Microsoft.SharePoint.dll): feature definitions, activated features and feature receivers of the in-memory farm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SharePoint.Administration;

namespace Microsoft.SharePoint
{
    public sealed class SPFeatureDefinition
    {
        public Guid Id { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Title { get; internal set; }
        public string Description { get; internal set; }
        public SPFeatureScope Scope { get; internal set; }
        public bool Hidden { get; internal set; }
        public string ReceiverAssembly { get; internal set; }
        public string ReceiverClass { get; internal set; }

        public string GetTitle(CultureInfo culture)
        {
            // The culture argument is ignored in this stub, which gives the stored title or else
            // the display name; SharePoint returns the title resolved for that culture.
            return Title ?? DisplayName;
        }

        public string GetDescription(CultureInfo culture)
        {
            // The culture is ignored here too; SharePoint resolves the description for the given
            // culture.
            return Description ?? "";
        }
    }

    public sealed class SPFeatureDefinitionCollection : SPBaseCollection<SPFeatureDefinition>
    {
        internal SPFeatureDefinitionCollection(IList<SPFeatureDefinition> items) : base(items) { }

        public SPFeatureDefinition this[Guid featureId]
        {
            get { return Items.FirstOrDefault(d => d.Id == featureId); }
        }

        public SPFeatureDefinition this[string name]
        {
            get { return Items.FirstOrDefault(d => string.Equals(d.DisplayName, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public sealed class SPFeature
    {
        internal SPFeature(object parent, SPFeatureDefinition definition, Guid definitionId)
        {
            Parent = parent;
            Definition = definition;
            DefinitionId = definitionId;
        }

        /// <summary>The object the feature is activated on: SPWebApplication, SPSite or SPWeb.</summary>
        public object Parent { get; private set; }
        public SPFeatureDefinition Definition { get; private set; }
        public Guid DefinitionId { get; private set; }
    }

    /// <summary>Features activated on one object; activation and deactivation run the definition's receiver.</summary>
    public sealed class SPFeatureCollection : SPBaseCollection<SPFeature>
    {
        private readonly object parent;

        internal SPFeatureCollection(object parent, IList<SPFeature> items) : base(items)
        {
            this.parent = parent;
        }

        /// <summary>The activated feature, or null when it is not active here.</summary>
        public SPFeature this[Guid featureId]
        {
            get { return Items.FirstOrDefault(f => f.DefinitionId == featureId); }
        }

        public SPFeature Add(Guid featureId)
        {
            SPFeature feature = this[featureId];
            if (feature != null) throw new SPException(string.Format("Feature '{0}' is already activated at scope '{1}'.", featureId, parent));
            SPFarm farm = SPFarm.Local;
            SPFeatureDefinition definition = farm == null ? null : farm.FeatureDefinitions[featureId];
            if (definition == null) throw new SPException(string.Format("Feature '{0}' is not installed in this farm.", featureId));
            feature = new SPFeature(parent, definition, featureId);
            Items.Add(feature);
            SPFeatureReceiver receiver = CreateReceiver(definition);
            if (receiver != null)
            {
                try
                {
                    receiver.FeatureActivated(new SPFeatureReceiverProperties { Feature = feature, Definition = definition });
                }
                catch
                {
                    Items.Remove(feature);
                    throw;
                }
            }
            return feature;
        }

        public void Remove(Guid featureId)
        {
            SPFeature feature = this[featureId];
            if (feature == null) throw new SPException(string.Format("Feature '{0}' is not activated at this scope.", featureId));
            SPFeatureReceiver receiver = CreateReceiver(feature.Definition);
            if (receiver != null)
            {
                receiver.FeatureDeactivating(new SPFeatureReceiverProperties { Feature = feature, Definition = feature.Definition });
            }
            Items.Remove(feature);
        }

        private static SPFeatureReceiver CreateReceiver(SPFeatureDefinition definition)
        {
            if (definition == null || string.IsNullOrEmpty(definition.ReceiverClass)) return null;
            Type type = Type.GetType(definition.ReceiverClass + ", " + definition.ReceiverAssembly, true);
            return (SPFeatureReceiver)Activator.CreateInstance(type);
        }
    }

    public sealed class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; internal set; }
        public SPFeatureDefinition Definition { get; internal set; }
    }

    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureDeactivating(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureInstalled(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureUninstalling(SPFeatureReceiverProperties properties) { }
    }
}
