/*
 * Describes a remote server read from XML, including the name of a converter class. Setting
 * Converter creates that class from the FIBUExport.Transformation.Import namespace and exposes it
 * as FileConverter.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class Server
    {
        private string converter;

        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Has no attribute, so XmlSerializer maps it to an element named Host.
        /// </summary>
        public string Host { get; set; }

        [XmlElement("Port")]
        public string Port { get; set; }

        [XmlElement("Directory")]
        public string Directory { get; set; }

        [XmlElement("FileType")]
        public string FileType { get; set; }

        [XmlElement("Protocol")]
        public string Protocol { get; set; }

        [XmlElement("Converter")]
        public string Converter
        {
            get
            {
                return converter;
            }
            set
            {
                converter = value;
                if (!string.IsNullOrEmpty(converter))
                {
                    // A null or empty name leaves FileConverter as it was; an unknown type name
                    // throws, and a class that does not implement IFileConverter gives null.
                    FileConverter = Activator.CreateInstance(Type.GetType("FIBUExport.Transformation.Import." + converter)) as IFileConverter;
                }
            }
        }

        [XmlIgnore]
        public IFileConverter FileConverter { get; private set; }
    }
}
