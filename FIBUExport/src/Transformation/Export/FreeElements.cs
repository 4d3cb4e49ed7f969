using System;
using System.Linq;

namespace FIBUExport.Transformation.Export
{
    /**
     * <summary>This attribute hold the free elements</summary>
     * 
     * <remarks>For documenation reason, this class does not have more functionality</remarks>
     */
    [AttributeUsage(AttributeTargets.Class)]
    public class FreeElements : ElementsAttribute
    {
        /**
         * <summary>Initializes a also free elements(Index), in a given range</summary>
         *  
         * <param name="startIndex">int Index from the start</param>
         * <param name="endIndex">int Index of the end</param>
         */
        public FreeElements(int startIndex, int endIndex)
        {
            // Both ends are inclusive: (5, 7) adds indexes 5, 6 and 7, and a start above the end
            // adds none.
            for (int i = startIndex; i <= endIndex; i++)
            {
                elements.Add(new ElementInfo(i, false, string.Empty));
            }
        }

        /**
         * <summary>ElementAttribute Constructor with all required parameters, to initialize the class</summary>
         *  
         * <param name="indexes">int[] as Array to handel a lot of indizies, the length of this array and the nameIDs is not checked</param>
         */
        public FreeElements(int[] indexes) : base(false, indexes, new string[indexes.Length]) { }
    }
}
