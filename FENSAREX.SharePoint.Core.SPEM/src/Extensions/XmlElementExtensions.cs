using System;
using System.Linq.Expressions;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// XmlElement helpers for building bookmark trees.
    /// </summary>
    public static class XmlElementExtensions
    {  
        /// <summary>
        /// Extension method for adding a new element to the xml element,
        /// The xml element that we are trying to add will be the parent.
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static XmlElement AddNewElement(this XmlElement xmlElement, string name)
        {
            // A null element gives null instead of throwing, so callers can chain calls without
            // checks.
            if (xmlElement != null)
            {
                // The new element comes from the parent's OwnerDocument, because AppendChild
                // requires both nodes to belong to the same document.
                XmlElement element = xmlElement.OwnerDocument.CreateElement(name);
                xmlElement.AppendChild(element);
                return element;
            }

            return null;
        }

        /// <summary>
        /// Adds a bookmark XmlElement to the xmlElement.
        /// This only works on xmlElements that are part of a section.
        /// </summary>
        /// <param name="xmlElement">The Xml Element we are adding a bookmark to.</param>
        /// <param name="sectionId">The Section ID we are linking to.</param>
        /// <param name="title">The title of the bookmark.</param>
        /// <returns></returns>
        public static XmlElement AppendChildBookmark(this XmlElement xmlElement, string sectionId, string title)
        {
            //Create the bookmark element
            XmlElement xmlBookmarkElement = xmlElement.OwnerDocument.CreateElement("bookmark");
            // The element is attached before its attributes are set, so if a later step throws, a
            // partial bookmark stays in the tree.
            xmlElement.AppendChild(xmlBookmarkElement);          

            try
            {
                //Add the internal destination.
                xmlBookmarkElement.AppendAttribute("internal-destination", sectionId);
                
                //Add the bookmark title
                if (!string.IsNullOrEmpty(title))
                {
                    // With a null or empty title the bookmark-title child is left out and only the
                    // destination attribute is written.
                    XmlElement xmlBookmarkElementTitle = xmlElement.OwnerDocument.CreateElement("bookmark-title");
                    xmlBookmarkElementTitle.InnerText = title;
                    xmlBookmarkElement.AppendChild(xmlBookmarkElementTitle);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return xmlBookmarkElement;
        }

        /// <summary>
        /// Adds a bookmark XmlElement to the xmlElement.
        /// This only works on xmlElements that are part of a section.
        /// </summary>
        /// <param name="xmlElement">The Xml Element we are adding a bookmark to.</param>
        /// <param name="sectionId">The Section ID we are linking to.</param>
        /// <param name="title">The title of the bookmark.</param>
        /// <param name="type">The type of section link. Example: external or section</param>
        /// <returns></returns>
        public static XmlElement AppendChildBookmark(this XmlElement xmlElement, string sectionId, string title, string type)
        {
            //Create the bookmark element
            XmlElement xmlBookmarkElement = xmlElement.OwnerDocument.CreateElement("bookmark");
            // Unlike the other overload, this one sets Type before attaching the element, and it
            // throws at once if xmlElement is null.
            xmlBookmarkElement.AppendAttribute("Type", type);
            xmlElement.AppendChild(xmlBookmarkElement);          

            try
            {
                //Add the internal destination.
                xmlBookmarkElement.AppendAttribute("internal-destination", sectionId);
                
                //Add the bookmark title
                if (!string.IsNullOrEmpty(title))
                {
                    XmlElement xmlBookmarkElementTitle = xmlElement.OwnerDocument.CreateElement("bookmark-title");
                    xmlBookmarkElementTitle.InnerText = title;
                    xmlBookmarkElement.AppendChild(xmlBookmarkElementTitle);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return xmlBookmarkElement;
        }    
    }
}
