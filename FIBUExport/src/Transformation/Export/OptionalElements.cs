using System;

namespace FIBUExport.Transformation.Export
{
     /**
      * <summary>This attribute hold the optional elements</summary>
      * 
      * <remarks>For documenation reason, this class does not have more functionality</remarks>
      */
    [AttributeUsage(AttributeTargets.Class)]
    public class OptionalElements: ElementsAttribute
    {
        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="index">Index as int</param>
         * <param name="nameID">ResourceId for the Name</param>
         */
        public OptionalElements(int index, string nameID) : base(false, index, nameID) { }

        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="indexes">int[] as Array to handel a lot of indizies, the length of this array and the nameIDs is not checked</param>
         * <param name="nameIDs">String as Array to handel a lot of resource Ids</param>
         */
        public OptionalElements(int[] indexes, params string[] nameIDs) : base(false, indexes, nameIDs) { }
    }
}
