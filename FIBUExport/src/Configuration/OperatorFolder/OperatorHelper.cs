using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// Helper class that hunts down and provides all <ref>Operator</ref> implementations
    /// </summary>
    public class OperatorHelper
    {
        #region Singleton

        private static OperatorHelper instance = null;
        private OperatorHelper()
        {
            operatorList = new List<Operator>();
            // Finds operators by reflection: every non-abstract class in this assembly whose
            // direct base type is Operator, internal ones like RegExOperator included. A class
            // derived from another operator is not found, and each one needs a parameterless
            // constructor for Activator.
            foreach(Type type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (type.IsClass && !type.IsAbstract &&
                     type.BaseType == typeof(Operator))
                {
                    object classObj = Activator.CreateInstance(type); 
 
                    Operator matchClass = classObj as Operator;
                    // One shared instance per operator type is kept and handed out to every
                    // caller.
                    operatorList.Add(matchClass);
                }
            }
        }

        #endregion Singleton

        private List<Operator> operatorList = null;

        /// <summary>
        /// Returns the <ref>Operator</ref> implementations provided. 
        /// </summary>
        /// <returns>operator instances array.</returns>
        public Operator[] getSupportedOperatorImplementations()
        {
            // Sorted by localised display name on each call, and a new array is returned each
            // time.
            return operatorList.OrderBy(x => x.DisplayName).ToArray();
        }

        /// <summary>
        /// Returns the <ref>Operator</ref> instance for the matching <ref>OperatorInfo</ref> 
        /// guid. 
        /// </summary>
        /// <param name="operatorId">unique id</param>
        /// <returns>Operator instance or null if not found</returns>
        public Operator getOperatorInstance(String operatorId)
        {
            foreach (Operator oper in this.operatorList)
            {
                // Case-insensitive because the attribute guids mix upper and lower case. A null
                // operatorId throws.
                if (oper.Guid.ToUpper() == operatorId.ToUpper())
                {
                    return oper;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the instance of the class. Class OperatorHelper <br />uses singleton
        /// pattern.
        /// </summary>
        public static OperatorHelper Instance
        {
            get
            {
                // Created on first access, which runs the assembly scan once.
                if (instance == null)
                {
                    instance = new OperatorHelper();
                }
                return instance;
            }
        }

    }
}
