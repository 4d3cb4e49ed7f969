/*
 * Models the CtlessRRP container: six byte arrays for grace periods, accuracy and time-mismatch
 * thresholds, and expected C-APDU and R-APDU times, each capped by MaxLength at one or two bytes.
 * All six are Mandatory only through the nested WhenKernel2 check. That check needs a
 * ContactlessConfigurationOptions parent and a TerminalContactlessApplicationConfigData
 * grandparent that reports kernel 2.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Written and read under the XML element name CtlessRRP.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessRRP")]
    public class ContactlessRrpParameters : Ep2Container
    {
        /// <summary>
        /// Terminal Contactless RRP Max Grace Periods
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessMaxGraceRRP")]
        public byte[] ContactlessMaxGraceRrp { get; set; }

        /// <summary>
        /// Terminal Contactless RRP Min Grace Periods
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessMinGraceRRP")]
        public byte[] ContactlessMinGraceRrp { get; set; }

        /// <summary>
        /// Terminal Contactless RRP RRP Accuracy Threshold
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessRRPAccuracyTh")]
        public byte[] ContactlessRrpAccuracyThreshold { get; set; }

        /// <summary>
        /// Terminal Contactless RRP RRP Transaction Time Mismatch Threshold
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessRRPTransTimeMismatchTh")]
        public byte[] ContactlessRrpTransTimeMismatchThreshold { get; set; }

        /// <summary>
        /// Terminal Contactless RRP Terminal Expected Transaction Time for C-APDU
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeCAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeCApdu { get; set; }

        /// <summary>
        /// Terminal Contactless RRP Terminal Expected Transaction Time for R-APDU
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeRAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeRApdu { get; set; }

        /// <summary>
        /// Performs the same three-step walk as in ContactlessPanRetrievalData: the instance type,
        /// the parent type, then the grandparent type and its kernel ID. Any mismatch returns
        /// false.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null instance or a different container type stops here with false.
                if (!(instance is ContactlessRrpParameters ct))
                {
                    return false;
                }

                var parent = instance.ParentContainer;
                // Without a ContactlessConfigurationOptions parent, for example before
                // ParentContainer is assigned, none of the six fields is held to its Mandatory
                // code.
                if (!(parent is ContactlessConfigurationOptions cc))
                {
                    return false;
                }

                // cc is non-null here, so this read cannot throw.
                var grandParent = cc.ParentContainer;
                if (!(grandParent is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The cast cannot fail because the type test above has already passed; the outcome
                // depends only on the grandparent's ContactlessKernelId.IsKernel2().
                return ((TerminalContactlessApplicationConfigData)grandParent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
