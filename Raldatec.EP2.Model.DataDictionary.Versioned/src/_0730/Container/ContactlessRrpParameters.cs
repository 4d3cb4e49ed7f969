/*
 * Models the contactless RRP parameters element as six byte fields, five capped at two bytes and
 * one at a single byte, each naming the nested WhenKernel2 predicate for its mandatory condition.
 * The predicate requires this instance to sit under ContactlessConfigurationOptions, which must
 * itself sit under TerminalContactlessApplicationConfigData, and returns that grandparent's kernel
 * check. Any other placement, including a detached instance, returns false.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "CtlessRRP")]
    public class ContactlessRrpParameters : Ep2Container
    {
        /// <summary>
        /// MaxLength(2) sets only an upper bound, so one-byte or empty arrays also pass this
        /// attribute.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMaxGraceRRP")]
        public byte[] ContactlessMaxGraceRrp { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMinGraceRRP")]
        public byte[] ContactlessMinGraceRrp { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessRRPAccuracyTh")]
        public byte[] ContactlessRrpAccuracyThreshold { get; set; }

        /// <summary>
        /// This threshold alone is capped at one byte.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessRRPTransTimeMismatchTh")]
        public byte[] ContactlessRrpTransTimeMismatchThreshold { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeCAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeCApdu { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessRRPTrmExpTransTimeRAPDU")]
        public byte[] ContactlessRrpTrmExpTransTimeRApdu { get; set; }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type check rejects other containers even when their tree position matches,
                // such as a ContactlessPanRetrievalData under the same options parent.
                if (!(instance is ContactlessRrpParameters))
                    return false;

                Ep2Container container = instance.ParentContainer;
                if (!(container is ContactlessConfigurationOptions))
                    return false;

                Ep2Container grandParent = container.ParentContainer;
                if (!(grandParent is TerminalContactlessApplicationConfigData))
                    return false;

                return ((TerminalContactlessApplicationConfigData)grandParent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
