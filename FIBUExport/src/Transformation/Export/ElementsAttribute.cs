using System;
using System.Collections.Generic;

namespace FIBUExport.Transformation.Export
{
    /**
     * <summary>Basic Attribute, this attribute is used to store the elements</summary>
     */
    public class ElementsAttribute : Attribute
    {
        /// <summary>
        /// One attribute instance may describe several elements, all with the same mandatory flag.
        /// </summary>
        protected List<ElementInfo> elements = new List<ElementInfo>();

        /**
         * <summary>Predefined Constructor without Parameter</summary>
         */
        public ElementsAttribute() { }

        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="mandatory">bool if the field is mandatory</param>
         * <param name="index">Index as int</param>
         * <param name="nameID">ResourceId for the Name</param>
         */
        public ElementsAttribute(bool mandatory, int index, string nameID)
        {
            elements.Add(new ElementInfo(index, mandatory, nameID));
        }

        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="mandatory">bool if the field is mandatory</param>
         * <param name="indexes">int[] as Array to handel a lot of indizies, the length of this array and the nameIDs is not checked</param>
         * <param name="nameIDs">String as Array to handel a lot of resource Ids</param>
         */
        public ElementsAttribute(bool mandatory, int[] indexes, string[] nameIDs)
        {
            // nameIDs shorter than indexes throws IndexOutOfRangeException; extra names are
            // ignored.
            for (int i = 0; i < indexes.Length; i++)
            {
                elements.Add(new ElementInfo(indexes[i], mandatory, nameIDs[i]));
            }
        }

        /**
         * <summary>The value for the Get/Set-Propertie Elements</summary>
         */
        public List<ElementInfo> Elements
        {
            get { return elements; }
        }
    }
}
