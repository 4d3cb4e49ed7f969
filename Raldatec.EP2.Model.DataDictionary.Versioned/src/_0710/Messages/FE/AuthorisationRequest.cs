/*
 * Models the authorisation request message that maps to the "authreq" XML element, as an
 * Ep2Container whose properties carry attributes for XML names, value ranges, lengths, regexes and
 * encryption. Each property's condition-code attribute says whether the field is optional or
 * mandatory. Many fields are mandatory only when a nested IWhen predicate returns true for the
 * same instance. The predicates read other fields of the request, chiefly PosEntryMode,
 * TransactionTypeExtension, the track data and the PAN fields, so setting one field can make
 * another required. Predicates build on each other by inheritance, calling base.DoesApply first,
 * and several share the private IsOnlineAdvice helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using AdditionalInfo = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AdditionalInfo;
using AsrpData = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AsrpData;
using CustomerData = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.CustomerData;
using OriginalDataElements = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.OriginalDataElements;
using PetrolPosdData = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.PetrolPosdData;
using RestrictionsPerAid = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.RestrictionsPerAid;
using Wallet = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.Wallet;
using AutomatedAddressVerification = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.AutomatedAddressVerification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    [Ep2XmlItem(Name = "authreq")]
    public class AuthorisationRequest : Ep2Container
    {
        /// <summary>
        /// Makes NewEncipheredPin mandatory. Returns true only for an AuthorisationRequest whose
        /// TransactionTypeExtension equals the ChangePin enum member converted to short.
        /// </summary>
        public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The "as" cast yields null for any other Ep2Container type, so such instances
                // never trigger the condition.
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return authorisationRequest.TransactionTypeExtension ==
                       Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ChangePin);
            }
        }
        
        /// <summary>
        /// Makes nothing mandatory directly. It is the virtual base for the EMV predicates below.
        /// It returns true only when PosEntryMode is present and, cast to the PosEntryMode enum,
        /// reports IsEmv.
        /// </summary>
        public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null)
                {
                    return false;
                }

                // Reading .Value on an empty nullable would throw, so a missing entry mode counts
                // as "not EMV".
                if (!authorisationRequest.PosEntryMode.HasValue)
                {
                    return false;
                }

                return ((PosEntryMode)authorisationRequest.PosEntryMode.Value).IsEmv();
            }
        }
        
        /// <summary>
        /// Makes ContactlessKernelId mandatory. It follows the same pattern as WhenIsEmv: a request
        /// with no entry mode is never contactless.
        /// </summary>
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null || !authorisationRequest.PosEntryMode.HasValue)
                {
                    return false;
                }

                return ((PosEntryMode) authorisationRequest.PosEntryMode.Value).IsContactless();
            }
        }
        
        /// <summary>
        /// Makes ApplicationInterchangeProfile mandatory for EMV requests that are not online
        /// advices.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // The direct cast cannot throw here: base.DoesApply has already returned false for
                // a non-AuthorisationRequest, and && then skips the right-hand side.
                return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest)instance);
            }
        }
        
        /// <summary>
        /// Makes Track2EquivalentData mandatory only when no other card source is present. The
        /// request must be EMV, not an online advice, have no Track2Data, Track3Data or
        /// ApplicationPan, and not be reference-based. Supplying any one of those three fields
        /// makes Track2EquivalentData optional.
        /// </summary>
        public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased : WhenIsEmvAndNotOnlineAdvice
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    // A fresh WhenReferenceBased is built on each call. It holds no state, so this
                    // only reuses the PosEntryMode == 20 test.
                    bool isReferenceBased = new WhenReferenceBased().DoesApply(instance);
                    var authorisationRequest = (AuthorisationRequest)instance;
                    return authorisationRequest.Track2Data == null && authorisationRequest.Track3Data == null &&
                           authorisationRequest.ApplicationPan == null && !isReferenceBased;
                }
                return false;
            }
        }

        /// <summary>
        /// Makes Track2Data mandatory when the entry mode, cast to the enum, reports IsMagStripe. A
        /// missing PosEntryMode yields false.
        /// </summary>
        public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null || !authorisationRequest.PosEntryMode.HasValue)
                {
                    return false;
                }

                return ((PosEntryMode)authorisationRequest.PosEntryMode.Value).IsMagStripe();
            }
        }
        
        /// <summary>
        /// Makes TerminalVerificationResults mandatory when the request is not reference-based, has
        /// an entry mode that is not e-commerce, and is not an online advice.
        /// </summary>
        public class WhenNotEcommerceNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = (AuthorisationRequest) instance;
                    // With no PosEntryMode the method falls through to false, so TVR is not
                    // required when the entry mode is absent.
                    if (authorisationRequest.PosEntryMode.HasValue)
                    {
                        if (!((PosEntryMode) authorisationRequest.PosEntryMode.Value).IsECommerce())
                        {
                            return !IsOnlineAdvice(authorisationRequest);
                        }
                    }
                    return false;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Makes ApplicationPan and ApplicationExpirationDate mandatory when no other card source
        /// is given. The request must be not reference-based, carry no Track2Data,
        /// Track2EquivalentData, Track3Data or ECommerceCardNumber, and not be an online advice.
        /// </summary>
        public class WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = (AuthorisationRequest) instance;
                    return authorisationRequest.Track2Data == null &&
                           authorisationRequest.Track2EquivalentData == null &&
                           authorisationRequest.Track3Data == null &&
                           authorisationRequest.ECommerceCardNumber == null && !IsOnlineAdvice(authorisationRequest);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Makes ECommerceCardNumber mandatory. It mirrors the predicate above but tests
        /// ApplicationPan instead of ECommerceCardNumber. With no track data, not reference-based
        /// and not an online advice, the two conditions pair up. If both PANs are null, both are
        /// marked mandatory. If only ECommerceCardNumber is set, ApplicationPan becomes optional
        /// while ECommerceCardNumber stays mandatory, so that case passes.
        /// </summary>
        public class WhenMasterCardCAP : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = (AuthorisationRequest) instance;
                    return authorisationRequest.Track2Data == null &&
                           authorisationRequest.Track2EquivalentData == null &&
                           authorisationRequest.Track3Data == null &&
                           authorisationRequest.ApplicationPan == null && !IsOnlineAdvice(authorisationRequest);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Makes OriginalDataElements mandatory for online advices. Non-AuthorisationRequest
        /// instances yield false.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return IsOnlineAdvice(authorisationRequest);
            }
        }
        
        /// <summary>
        /// Makes PosEntryMode mandatory unless the request is an online advice. For that reason,
        /// every predicate that reads PosEntryMode must tolerate a null value.
        /// </summary>
        public class WhenNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return !IsOnlineAdvice(authorisationRequest);
            }
        }
        
        /// <summary>
        /// Combines "not reference-based" with "not an online advice".
        /// </summary>
        public class WhenNotOnlineAdviceNotReferenceBased : WhenNotReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = instance as AuthorisationRequest;
                    // WhenNotReferenceBased returns true for an instance that is not an
                    // AuthorisationRequest. This null check is what turns such instances into
                    // false here.
                    if (authorisationRequest == null) return false;
                    return !IsOnlineAdvice(authorisationRequest);
                }
                return false;
            }
        }

        /// <summary>
        /// Makes AuthorisationCode mandatory when TransactionTypeExtension equals the
        /// PurchasePhoneAuthorised member.
        /// </summary>
        public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return authorisationRequest.TransactionTypeExtension ==
                       Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
            }
        }
        
        /// <summary>
        /// Makes AmountOther mandatory when TransactionTypeExtension equals the
        /// PurchaseWithCashback member.
        /// </summary>
        public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return authorisationRequest.TransactionTypeExtension ==
                       Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchaseWithCashback);
            }
        }
        
        /// <summary>
        /// Makes Aid mandatory. It is the plain negation of WhenReferenceBased, so it is true for a
        /// null PosEntryMode, for any entry mode other than 20, and also for instances that are not
        /// an AuthorisationRequest.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                return !base.DoesApply(instance);
            }
        }
        
        /// <summary>
        /// Reference-based means PosEntryMode equals 20. Comparing a null short? with 20 yields
        /// false, so a request without an entry mode is not reference-based.
        /// WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice repeats this test inline
        /// rather than calling this class, so changing the number here does not change that
        /// predicate.
        /// </summary>
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null)
                {
                    return false;
                }

                return authorisationRequest.PosEntryMode == 20;
            }
        }
        
        /// <summary>
        /// Makes TransactionReferenceNumber mandatory. It requires a reference-based request, then
        /// applies a test in which &amp;&amp; binds tighter than ||. The test reads (not follow-on
        /// and type is neither Unload nor Refunding) or type is PartialPurchase. Example:
        /// PosEntryMode 20 with type Credit makes WhenFollowOn true, so the first group is false,
        /// and the result is false unless the type equals PartialPurchase.
        /// </summary>
        public class WhenNotFollowOnReferenceBasedOrPartialPurchase : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = instance as AuthorisationRequest;
                    if (authorisationRequest == null) return false;
                    // WhenFollowOn repeats the reference-based check, which is already known to be
                    // true at this point.
                    return !new WhenFollowOn().DoesApply(instance) &&
                           authorisationRequest.TransactionTypeExtension !=
                           Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Unload) &&
                           authorisationRequest.TransactionTypeExtension !=
                           Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Refunding) ||
                           authorisationRequest.TransactionTypeExtension ==
                           Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PartialPurchase);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Makes OriginalTransactionReferenceNumber mandatory. The request must be reference-based
        /// and its type one of Purchase, Credit, Recurring, Unload or Refunding. Example:
        /// PosEntryMode 20 with type Recurring gives true. The same type with any other entry mode
        /// gives false.
        /// </summary>
        public class WhenFollowOn : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    var authorisationRequest = instance as AuthorisationRequest;
                    if (authorisationRequest == null) return false;
                    return authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Purchase) ||
                           authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Credit) ||
                           authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Recurring) ||
                           authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Unload) ||
                           authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.Refunding);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Makes PartialPurchaseCounter and PartialPurchaseFinalFlag mandatory. It compares
        /// TransactionTypeExtension with the numeric literal 15, while the other predicates convert
        /// an enum member.
        /// </summary>
        public class WhenPartialPurchase : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null) return false;
                return authorisationRequest.TransactionTypeExtension == 15;
            }
        }

        /// <summary>
        /// Makes CardholderVerificationMethodResults mandatory. It returns false when
        /// ContactlessKernelId is null or empty. Otherwise it returns true when the kernel ID is
        /// neither kernel 3 nor kernel 7, PosEntryMode is not 20, and the request is not an online
        /// advice. Because a missing kernel ID gives false, CVM results are not required by this
        /// rule for requests that carry no kernel ID.
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var authorisationRequest = instance as AuthorisationRequest;
                if (authorisationRequest == null || authorisationRequest.ContactlessKernelId == null ||
                    authorisationRequest.ContactlessKernelId.Length <= 0) return false;

                return
                    !(authorisationRequest.ContactlessKernelId.IsKernel3() ||
                      authorisationRequest.ContactlessKernelId.IsKernel7()) &&
                    !(authorisationRequest.PosEntryMode == 20 ||
                      IsOnlineAdvice(authorisationRequest));
            }
        }
        
        /// <summary>
        /// Serialised as the msgnum attribute on authreq in the empty namespace, not as a child
        /// element. The property is a non-nullable short, so an unset value reads as 0, which the
        /// 0–9999 range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Mandatory, but as a non-nullable long it defaults to 0, which lies inside the range. The
        /// range check alone therefore cannot show that the field was never assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Nullable, so a missing amount can be told apart from zero. The range allows up to twelve
        /// digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Required only for purchase-with-cashback requests, through WhenPurchaseWithCashback.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0, 999999999999)]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Raw bytes capped at 8 by MaxLength.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// AppEffDate in YYMMDD format or empty as allowed by the spec
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// AppExpDate in YYMMDD format or empty as allowed by the spec
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppExpDate")]
        [Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Required whenever the request is not reference-based, including when PosEntryMode is
        /// absent. Capped at 16 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Required for EMV entry modes unless the request is an online advice. Capped at 2 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Held in encrypted form and located in the document by the ep2-namespaced XPath. It is
        /// marked for re-encryption under the PAN encryption key. Its plaintext must be digits only
        /// and at most 19 characters. See WhenMasterCardCAP for how this field pairs with
        /// ECommerceCardNumber.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoTrackDataNotCAPNotOnlineAdviceNotReferenceBased),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReason")]
        [Range(0, 99)]
        public short? AuthorisationMessageReasonCode { get; set; }

        /// <summary>
        /// A list written under a SetASRPD wrapper element, with each entry named ASRPDData. Each
        /// entry is validated as its own container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        [ValidateEp2Container]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Required for phone-authorised purchases. StringLength(6) caps the length, and the regex
        /// allows letters and digits only.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessCED")]
        [MaxLength(32)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        [MaxLength(4)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// Required for contactless entry modes. Its content also decides, through the
        /// kernel-3/kernel-7 checks, whether CVMRes is mandatory.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        [MaxLength(3)]
        public byte[] ContactlessKernelId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [MaxLength(3)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [MaxLength(32)]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// Unlike its neighbours, this byte field carries no length limit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerData")]
        [ValidateEp2Container]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Encrypted at the XPath shown, but with no re-encryption settings, unlike the PAN and PIN
        /// fields. Its plaintext is limited to up to 10 digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CVC2")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:CVC2")]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 10)]
        public Ep2EncryptedDataElement<string> CardVerificationCode2 { get; set; }

        /// <summary>
        /// Its condition depends on ContactlessKernelId, PosEntryMode and TransactionTypeExtension
        /// together.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBasedAndNotOnlineAdvice),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        [MaxLength(3)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        /// <summary>
        /// The regex limits characters to 0x00–0x7E and 0xA0–0xFF. The "|" inside the brackets is a
        /// literal character that already falls in the first range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DSXID")]
        [StringLength(36)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Required exactly when TransactionTypeExtension is the OnlineAdvice member.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        [ValidateEp2Container]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// Optional, but when present it is marked for re-encryption under the PIN encryption key.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PinEncryptionKey)]
        public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InAppFlag")]
        [Range(0, 1)]
        public short? InAppFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentFlag")]
        [Range(0, 1)]
        public short? InstallmentFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "WalletProvider")]
        [Range(0, 99)]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Required for change-PIN requests and re-encrypted under the PIN encryption key, like
        /// EncipheredPin.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "NewEncPIN")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PinEncryptionKey)]
        public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }

        /// <summary>
        /// Required only for follow-on, reference-based requests. See WhenFollowOn.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenFollowOn), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        [Range(0, 99999999999)]
        public long? OriginalTransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PartialApprovalFlag")]
        [Range(0, 1)]
        public short? PartialApprovalFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// Both partial-purchase fields are tied to WhenPartialPurchase, so a type equal to 15
        /// makes both mandatory.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseCounter")]
        [Range(0, 99)]
        public short? PartialPurchaseCounter { get; set; }

        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialPurchaseFinalFlag")]
        [Range(0, 1)]
        public short? PartialPurchaseFinalFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        [ValidateEp2Container]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Required unless the request is an online advice. It is the value most predicates branch
        /// on: it is cast to the PosEntryMode enum for the EMV, contactless, magstripe and
        /// e-commerce tests, and compared with 20 for the reference-based tests.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short? PosEntryMode { get; set; }

        /// <summary>
        /// Range(0, 01) admits only 0 or 1.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Range(0, 01)]
        public short? PosTerminalLocation { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        [Range(0, 999)]
        public short? ServiceCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Must be four uppercase letters or digits followed by four digits. For example,
        /// "AB123456" matches and "ab123456" does not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Required when the request is not reference-based, has a non-e-commerce entry mode, and
        /// is not an online advice. Capped at 5 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotEcommerceNotOnlineAdviceNotReferenceBased),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TC")]
        [MaxLength(256)]
        public byte[] TokenCryptogram { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TokenReqID")]
        [Range(0, 99999999999)]
        public long? TokenRequestorId { get; set; }

        /// <summary>
        /// Required for magnetic-stripe entry. The plaintext regex expects 9–19 digits, a "D"
        /// separator, a two-digit year, a month from 01 to 12, up to 26 further digits and an
        /// optional trailing F. For example, "123456789D2512" matches. It is re-encrypted under the
        /// PAN encryption key.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Track2Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2Data { get; set; }

        /// <summary>
        /// Uses the same format and key as Track2Data, but it is required only when an EMV request
        /// supplies none of Track2Data, Track3Data or ApplicationPan.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPanAndNotReferenceBased),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "Track2EqDat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
        public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }

        //Track3Data incorrectly displayed in ICD as (an..214
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Track3Dat")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
        public Ep2EncryptedDataElement<string> Track3Data { get; set; }

        /// <summary>
        /// Mandatory but nullable, so an absent code stays distinguishable from 0.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Kept as a string and checked against the yyyyMMdd pattern by ValidateDateTimeOffset
        /// rather than stored as a date type.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Its mandatory rule is the &amp;&amp; / || expression traced in
        /// WhenNotFollowOnReferenceBasedOrPartialPurchase.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotFollowOnReferenceBasedOrPartialPurchase),
             Ep2ConditionCode.Mandatory,
             Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// A non-nullable int, so it defaults to 0, which the range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Format HHmmss
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// A non-nullable short that nearly every predicate compares with TransactionTypeExtension
        /// enum members through Convert.ToInt16. Its default of 0 is always present, even when
        /// never assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Uses the same 0x00–0x7E / 0xA0–0xFF character rule as DSXID, capped at 28 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AEVV")]
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string AmericanExpressVerificationValue { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AutoAddrVer")]
        [ValidateEp2Container]
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

        /// <summary>
        /// At most one letter. The regex also accepts the empty string.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CardAuthAttempt")]
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z]*$")]
        public string CardholderAuthenticationAttempt { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CAVV")]
        [StringLength(28)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string CardholderAuthenticationVerificationValue { get; set; }

        /// <summary>
        /// Required by WhenMasterCardCAP when no track data and no ApplicationPan are given. Its
        /// plaintext must be up to 19 digits, and it is re-encrypted under the PAN encryption key.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMasterCardCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber",
             Reencrypt = true,
             ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComChallenge")]
        [Range(0, 99999999)]
        public int? ECommerceChallenge { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComOTP")]
        [StringLength(16)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string ECommerceOneTimePassword { get; set; }

        /// <summary>
        /// At most one letter or digit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ECI")]
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string ElectronicCommerceIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SCAExemptionInd")]
        [Range(0, 99)]
        public short? ScaExemptionIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "UCAF")]
        [StringLength(32)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string UniversalCardholderAuthenticationField { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Vers3DS")]
        [Range(0, 99)]
        public short? Version3DSecure { get; set; }

        /// <summary>
        /// Up to 28 letters or digits. An empty string also matches the regex.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "XID")]
        [StringLength(28)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string XID { get; set; }

        /// <summary>
        /// Shared by the nested predicates, which, being nested types, can reach this private
        /// static member. The argument is dereferenced without a null check, so callers pass an
        /// instance they have already cast or checked.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension ==
                   Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }
    }
}
