/*
 * Carries the data elements that identify an earlier transaction, and makes AID and TrxRefNum
 * mandatory only when the enclosing message is an online advice. The condition attribute on those
 * two properties names WhenOnlineAdvice, whose DoesApply takes the container and looks at its
 * ParentContainer. If that parent is an FE AuthorisationRequest, DoesApply asks IsOnlineAdvice
 * about the request's TransactionTypeExtension.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using MSGS = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;
using DE = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                // A container with no parent cannot belong to an online advice, so DoesApply
                // reports false before the cast below is tried.
                if (instance.ParentContainer == null)
                {
                    return false;
                }

                MSGS.FE.AuthorisationRequest ar = instance.ParentContainer as MSGS.FE.AuthorisationRequest;

                if (ar == null)
                {
                    return false;
                }

                return OriginalDataElements.IsOnlineAdvice(ar);
            }

            #endregion
        }

        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Exactly eight characters are allowed: four uppercase letters or digits, then four
        /// digits. AB123456 matches, while ab123456 and AB12345 do not.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Nullable so the value can be absent when the online-advice condition does not hold; the
        /// bound allows up to eleven digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Compares the parent request's TransactionTypeExtension, not this container's own field
        /// of the same name, with the OnlineAdvice enum member converted to short.
        /// </summary>
        private static bool IsOnlineAdvice(MSGS.FE.AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(DE.TransactionTypeExtension.OnlineAdvice);
        }

    }
}
