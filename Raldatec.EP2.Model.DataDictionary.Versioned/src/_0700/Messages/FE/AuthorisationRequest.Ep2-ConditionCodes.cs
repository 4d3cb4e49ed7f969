/*
 * Holds the condition classes that the Ep2ConditionCode attributes on AuthorisationRequest
 * properties name by typeof, together with Ep2ConditionCode.Mandatory. Each DoesApply receives the
 * message as an Ep2Container. It reads TransactionTypeExtension, PosEntryMode or the track, PAN
 * and card-number properties, and answers whether its condition holds for that message. Several
 * conditions build on one another by inheritance and call base.DoesApply first. They share the
 * enclosing class's private static IsOnlineAdvice and IsReservationAdaptation helpers. Classes
 * that convert with 'as' return false for any other container type, while classes that cast
 * directly expect an AuthorisationRequest.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    public partial class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Governs NewEncPIN and is true only when TransactionTypeExtension equals the numeric
        /// value of the ChangePin member, which Convert.ToInt16 extracts so it can be compared with
        /// the short property.
        /// </summary>
        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // 'as' yields null both for a null instance and for any other Ep2Container type,
                // so those cases answer false instead of throwing.
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ChangePin);
            }
        }

        /// <summary>
        /// Virtual so that the derived conditions below can call this EMV test and then add their
        /// own checks.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                // The null test has to come before the cast, because PosEntryMode is a short? and
                // an absent entry mode has no value to convert; a missing entry mode counts as not
                // EMV.
                if (authReq == null || authReq.PosEntryMode == null)
                {
                    return false;
                }

                return ((PosEntryMode)authReq.PosEntryMode).IsEmv();
            }
        }

        /// <summary>
        /// Governs AppIntProf by combining the inherited EMV test with the requirement that the
        /// message is not an online advice.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The && short-circuits: base.DoesApply is false for anything that is not an
                // AuthorisationRequest, so the direct cast on the right runs only once the type is
                // known.
                return base.DoesApply(instance) &&
                    !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }

        /// <summary>
        /// Governs Track2EqDat and narrows the previous condition. It holds only when no Track2,
        /// Track3 or application PAN is present and the type is not a reservation adaptation.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReservationAdaptation : WhenIsEmvAndNotOnlineAdvice
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The cast below is guarded by base.DoesApply, which has already returned false
                // for other container types, a null entry mode, non-EMV entry and online advice.
                if (base.DoesApply(instance))
                {
                    var authReq = (AuthorisationRequest)instance;

                    return authReq.Track2Data == null &&
                        authReq.Track3Data == null &&
                        authReq.ApplicationPan == null &&
                        !IsReservationAdaptation(authReq);
                }

                return false;
            }
        }

        /// <summary>
        /// Governs Track2Dat and follows the same pattern as WhenIsEmv, but tests IsMagStripe
        /// instead.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null || authReq.PosEntryMode == null)
                {
                    return false;
                }

                return ((PosEntryMode)authReq.PosEntryMode).IsMagStripe();
            }
        }

        /// <summary>
        /// Governs TVR. Unlike the 'as'-based checks, the direct cast expects an
        /// AuthorisationRequest and raises InvalidCastException for any other container type.
        /// </summary>
        public class WhenNotEcommerceNotOnlineAdviceNotReservationAdaptation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = (AuthorisationRequest)instance;

                // A null PosEntryMode makes the whole condition false, so TVR is not required when
                // the entry mode is absent.
                if (authReq.PosEntryMode != null &&
                    !((PosEntryMode)authReq.PosEntryMode).IsECommerce() &&
                    !IsOnlineAdvice(authReq) &&
                    !IsReservationAdaptation(authReq))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Governs AppPAN and AppExpDate. Together with WhenMasterCardCAP it means that, without
        /// track data and outside online advice and reservation adaptation, at least one of AppPAN
        /// and EComCardNumber is required. With only EComCardNumber set, this test is false and
        /// WhenMasterCardCAP is true. With neither set, both tests are true.
        /// </summary>
        public class WhenNoTrackDataNotCAPNotOnlineAdviceNotReservationAdaptation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = (AuthorisationRequest)instance;

                return authReq.Track2Data == null &&
                    authReq.Track2EquivalentData == null &&
                    authReq.Track3Data == null &&
                    authReq.ECommerceCardNumber == null &&
                    !IsOnlineAdvice(authReq) &&
                    !IsReservationAdaptation(authReq);
            }
        }

        /// <summary>
        /// Governs EComCardNumber and is the same test as the class above, except that it checks
        /// ApplicationPan where that class checks ECommerceCardNumber.
        /// </summary>
        public class WhenMasterCardCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = (AuthorisationRequest)instance;

                return authReq.Track2Data == null &&
                    authReq.Track2EquivalentData == null &&
                    authReq.Track3Data == null &&
                    authReq.ApplicationPan == null &&
                    !IsOnlineAdvice(authReq) &&
                    !IsReservationAdaptation(authReq);
            }
        }

        /// <summary>
        /// Governs OrignDE. For any AuthorisationRequest it gives the opposite answer to
        /// WhenNotOnlineAdvice, so each such message falls under exactly one of OrignDE and
        /// POSEntry.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return IsOnlineAdvice(authReq);
            }
        }

        public class WhenNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return !IsOnlineAdvice(authReq);
            }
        }

        public class WhenNotOnlineAdviceNotReservationAdaptation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return !IsOnlineAdvice(authReq) && !IsReservationAdaptation(authReq);
            }
        }



        /// <summary>
        /// Governs AID, so AID is required for every AuthorisationRequest whose type is not one of
        /// the five reservation-adaptation codes.
        /// </summary>
        public class WhenNotReservationAdaptation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return !IsReservationAdaptation(authReq);
            }
        }

        /// <summary>
        /// Governs AuthC, which is required only for the PurchasePhoneAuthorised transaction type.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }

        /// <summary>
        /// Governs AmtOther, which is required only when the transaction type is
        /// PurchaseWithCashback.
        /// </summary>
        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }

        /// <summary>
        /// Governs TrxRefNum. Its first five codes are the same ones IsReservationAdaptation
        /// checks, so a change to that list must be made in both places. The result is that
        /// helper's answer extended by the three pre-authorisation types.
        /// </summary>
        public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authReq = instance as AuthorisationRequest;

                if (authReq == null)
                {
                    return false;
                }

                return authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation) ||
                authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment) ||
                authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ReservationAdjustment) ||
                 authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation) ||
                 authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseReservation) ||

                    // PreAuthorisation Transactions are only allowed in Version 070
                    // As this condition code is only evaluated for Version 070 we can sensibly add these
                    // types here
                    authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PreAuthorisationPeriodExtension) ||
                    authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PreAuthorisationAdjustment) ||
                    authReq.TransactionTypeExtension ==
                    System.Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePreAuthorisation)
                    ;
            }
        }
    }
}
