/*
 * Holds three fixed-size action code byte arrays for the contactless cashback element and states
 * when they are required. The nested WhenKernel2 check climbs two ParentContainer links, from this
 * container through a ContactlessConfigurationOptions to a
 * TerminalContactlessApplicationConfigData, and answers from that ancestor's kernel id. Each
 * property's condition attribute pairs Mandatory with this check.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    using Model.Common;

    [Ep2XmlItem(Name = "CtlessCBData")]
    public class ContactlessCashbackData : Ep2Container
    {
        #region When

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A break anywhere in the expected chain returns false instead of throwing, because a
            /// null instance or a null ParentContainer fails its is test. For example, a cashback
            /// container placed directly under TerminalContactlessApplicationConfigData fails the
            /// first parent test, so the result is false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessCashbackData))
                {
                    return false;
                }
                Ep2Container parentContainer = instance.ParentContainer;
                if (!(parentContainer is ContactlessConfigurationOptions))
                {
                    return false;
                }
                var configurationOptionsParentContainer = parentContainer.ParentContainer;
                if (!(configurationOptionsParentContainer is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                var container = configurationOptionsParentContainer as TerminalContactlessApplicationConfigData;

                return container.ContactlessKernelId.IsKernel2();
            }
        }

        #endregion When

        #region Properties

        public ContactlessCashbackData()
        {
        }

        /// <summary>
        /// Setting MinLength and MaxLength both to 5 pins the array to exactly five bytes. A null
        /// array passes both length checks, so whether a value must be present rests on the
        /// condition attribute.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        #endregion Properties
    }
}
