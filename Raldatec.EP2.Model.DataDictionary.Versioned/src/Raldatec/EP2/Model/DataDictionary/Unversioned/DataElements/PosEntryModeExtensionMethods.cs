/*
 * Extension predicates group PosEntryMode values into contactless, EMV, e-commerce, magnetic
 * stripe and chip categories. Each non-nullable overload wraps its value and delegates to the
 * nullable one, so each member set is written once. The categories overlap: ContactlessChip is
 * both contactless and EMV, and ContactlessMagstripe is both contactless and magnetic stripe.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    public static class PosEntryModeExtensionMethods
    {
        public static bool IsContactless(this PosEntryMode posEntryMode)
        {
            // The explicit nullable wrap selects the nullable overload; passing the bare value
            // would resolve back to this method and recurse without end.
            return IsContactless(new PosEntryMode?(posEntryMode));
        }

        public static bool IsContactless(this PosEntryMode? posEntryMode)
        {
            // The comparisons are lifted, so a null input matches no member and returns false.
            return posEntryMode == PosEntryMode.ContactlessChip || posEntryMode == PosEntryMode.ContactlessMagstripe;
        }

        public static bool IsEmv(this PosEntryMode posEntryMode)
        {
            return IsEmv(new PosEntryMode?(posEntryMode));
        }

        public static bool IsEmv(this PosEntryMode? posEntryMode)
        {
            // IntegratedCircuitCard also satisfies IsChip; ContactlessChip is the only member
            // added here.
            return posEntryMode == PosEntryMode.IntegratedCircuitCard || posEntryMode == PosEntryMode.ContactlessChip;
        }

        public static bool IsECommerce(this PosEntryMode posEntryMode)
        {
            return IsECommerce(new PosEntryMode?(posEntryMode));
        }

        public static bool IsECommerce(this PosEntryMode? posEntryMode)
        {
            return posEntryMode == PosEntryMode.ECommercePspTransaction || posEntryMode == PosEntryMode.TokenBasedECommerce;
        }

        public static bool IsMagStripe(this PosEntryMode posEntryMode)
        {
            return IsMagStripe(new PosEntryMode?(posEntryMode));
        }

        public static bool IsMagStripe(this PosEntryMode? posEntryMode)
        {
            // The three fallback modes count as magnetic stripe alongside the direct stripe reads.
            return posEntryMode == PosEntryMode.MagneticStripe
                ||
                posEntryMode == PosEntryMode.MagneticStripeReadCompletely
                ||
                posEntryMode == PosEntryMode.ContactlessMagstripe
                ||
                posEntryMode == PosEntryMode.FallbackMagneticStripeRead
                ||
                posEntryMode == PosEntryMode.FallbackNormalCase
                ||
                posEntryMode == PosEntryMode.FallbackMagneticStripeReadIcFailed;
        }

        public static bool IsChip(this PosEntryMode posEntryMode)
        {
            return IsChip(new PosEntryMode?(posEntryMode));
        }

        public static bool IsChip(this PosEntryMode? posEntryMode)
        {
            // Unlike IsEmv, a contactless chip read gives false here.
            return posEntryMode == PosEntryMode.IntegratedCircuitCard;
        }
    }
}
