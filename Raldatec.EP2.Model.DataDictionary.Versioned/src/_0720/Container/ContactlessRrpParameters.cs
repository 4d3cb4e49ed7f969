/*
 * Holds the RRP grace, accuracy, mismatch and expected transmission time values as byte arrays.
 * Each array is at most two bytes, except one that is capped at a single byte. Every field is
 * Mandatory when the nested WhenKernel2 check holds. That check requires this container's direct
 * parent to be ContactlessConfigurationOptions, and that parent's own parent to be a
 * TerminalContactlessApplicationConfigData with a Kernel 2 id.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    #region Ep2Container

    [Ep2XmlItem(Name = "CtlessRRP")]
    public class ContactlessRrpParameters : Ep2Container
    {
        #region When

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false at the first failed type test, so a container attached anywhere but
            /// under ContactlessConfigurationOptions never reaches the kernel id check. The as cast
            /// follows a passed is test and cannot be null.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessRrpParameters))
                {
                    return false;
                }

                var parentContainer = instance.ParentContainer;

                if (!(parentContainer is ContactlessConfigurationOptions))
                {
                    return false;
                }

                var configOptionsParentContainer = parentContainer.ParentContainer;

                if (!(configOptionsParentContainer is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                var container = configOptionsParentContainer as TerminalContactlessApplicationConfigData;

                return container.ContactlessKernelId.IsKernel2();
            }
        }

        #endregion When

        #region Properties

        /// <summary>
        /// MaxLength(2) allows zero, one or two bytes. Unlike the five-byte action codes, these
        /// fields have no MinLength.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMaxGraceRRP")]
        public byte[] ContactlessMaxGraceRrp { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMinGraceRRP")]
        public byte[] ContactlessMinGraceRrp { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessRRPAccuracyTh")]
        public byte[] ContactlessRrpAccuracyThreshold { get; set; }
        
        /// <summary>
        /// This threshold is capped at one byte, which makes it the only field here narrower than
        /// two bytes.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessRRPTransTimeMismatchTh")]
        public byte[] ContactlessRrpTransTimeMismatchThreshold { get; set; }
        
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeCAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeCApdu { get; set; }
        
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeRAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeRApdu { get; set; }

        #endregion Properties
    }

    #endregion Ep2Container
}
