/*
 * Class-level attribute listing the ExpSpecType flags that mark an export's extra requirements;
 * each Is property reports whether its flag is in the list. Export reads it without inheritance,
 * so each concrete export needs its own attribute. The no-argument form, as used on the Export
 * base, leaves every property false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FIBUExport.Configuration;
using FIBUExport.Transformation.Export;

namespace FIBUExport.Transformation.Export
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportSpeciality : Attribute
    {
        protected List<ExpSpecType> specialities = new List<ExpSpecType>();

        public ExportSpeciality()
        {
        }

        public ExportSpeciality(ExpSpecType speciality)
        {
            specialities.Add(speciality);
        }

        /// <summary>
        /// Accepts any number of flags; duplicates are kept but change nothing, since the
        /// properties only test membership.
        /// </summary>
        public ExportSpeciality(params ExpSpecType[] specials)
        {
            foreach (ExpSpecType special in specials)
            {
                specialities.Add(special);
            }
        }

        public List<ExpSpecType> Specialities
        {
            get { return specialities; }
        }

        public bool IsFCurrRateRequired
        {
            get 
            {
                return specialities.Contains(ExpSpecType.FCurrRateRequired);
            }
        }

        public bool IsVatAccountRequired
        {
            get
            {
                return specialities.Contains(ExpSpecType.VATAccountRequired);
            }
        }

        public bool IsSingelCurrRequired
        {
           get
           {
               return specialities.Contains(ExpSpecType.SingelCurrRequired);
           }
        }

        public bool IsErpLoaderRequired
        {
            get
           {
               return specialities.Contains(ExpSpecType.LoaderRequired);
           }
        }

        public bool IsClientIdSupport
        {
            get
            {
                return specialities.Contains(ExpSpecType.ClientIdSupport);
            }
        }
    }
}
