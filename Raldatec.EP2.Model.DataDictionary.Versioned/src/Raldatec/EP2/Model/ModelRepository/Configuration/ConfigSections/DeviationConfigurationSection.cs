/*
 * Stores the Deviations setting as a string attribute that defaults to None and converts it to and
 * from the Deviations enum. Reading parses the string case-insensitively, and writing stores the
 * enum's ToString form.
 */
using System;
using Raldatec.EP2.Model.Common;
using System.Configuration;

namespace Raldatec.EP2.Model.ModelRepository.Configuration.ConfigSections
{
    public class DeviationConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("Deviations", IsRequired = false, DefaultValue="None")]
        public string DeviationsString
        {
            get { return this["Deviations"] as string; }
            set { this["Deviations"] = value; }
        }

        public Deviations Deviations
        {
            get { return (Deviations)Enum.Parse(typeof(Deviations), DeviationsString, true); }
            set { DeviationsString = value.ToString(); }
        }
    }
}
