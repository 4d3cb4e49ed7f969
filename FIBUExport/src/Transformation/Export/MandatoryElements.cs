using System;

namespace FIBUExport.Transformation.Export
{
    /**
     * <summary>This attribute hold the mandatory elements</summary>
     * 
     * <remarks>For documenation reason, this class does not have more functionality</remarks>
     */
    [AttributeUsage(AttributeTargets.Class)]
    public class MandatoryElements: ElementsAttribute
    {
        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="index">Index as int</param>
         * <param name="nameID">ResourceId for the Name</param>
         */
        public MandatoryElements(int index, string nameID) : base(true, index, nameID) { }

        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="indexes">int[] as Array to handel a lot of indizies, the length of this array and the nameIDs is not checked</param>
         * <param name="nameIDs">String as Array to handel a lot of resource Ids</param>
         */
        public MandatoryElements(int[] indexes, string[] nameIDs) : base(true, indexes, nameIDs) { }
    }
}
