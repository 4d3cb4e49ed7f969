/*
 * Holds three five-byte terminal action code values for contactless cashback, each tied by its
 * condition attribute to the nested WhenKernel2 predicate. That predicate walks up two parent
 * links, through ContactlessConfigurationOptions to TerminalContactlessApplicationConfigData, and
 * answers from the kernel id found there. Whether these fields are mandatory therefore depends on
 * where the instance sits in the container tree.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "CtlessCBData")]
    public class ContactlessCashbackData : Ep2Container
    {
        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly five bytes when a value is
        /// present.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessCashbackData))
                    return false;

                // A null parent fails the is test below, so an instance not yet attached to a tree
                // returns false instead of throwing.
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
