/*
 * Detail-rule variant for Swift booking rules. Its Clone builds a new SwiftDetailRule and copies
 * the booking text, currency and elements 1 to 5, while checkIntegrity only runs the DetailRule
 * checks.
 */
using FIBUExport.Common;
using System.Collections.Generic;

namespace FIBUExport.Configuration.Export.Swift
{
    public class SwiftDetailRule : DetailRule
    {
        #region Constructors

        public SwiftDetailRule()
        {
        }

        public SwiftDetailRule(string defaultBookingText) : base(defaultBookingText)
        {
        }

        #endregion Constructors

        #region ICloneable

        public override object Clone()
        {
            // Element values are assigned, not cloned, so the copy shares Element1 with the
            // original if its type is a class. DetailRule settings not listed here keep the
            // constructor's defaults.
            SwiftDetailRule clonedObject = new SwiftDetailRule(this.BookingText);

            clonedObject.BookingText = this.BookingText;
            clonedObject.currency = this.currency;
            clonedObject.Element1 = this.Element1;
            clonedObject.Element2 = this.Element2;
            clonedObject.Element3 = this.Element3;
            clonedObject.Element4 = this.Element4;
            clonedObject.Element5 = this.Element5;

            return clonedObject;
        }

        #endregion ICloneable

        #region IBookingRule stuff

        public override void checkIntegrity(BookingRule bookingRule, List<MessageObject> infoMessages)
        {
            base.checkIntegrity(bookingRule, infoMessages);
        }

        #endregion IBookingRule stuff
    }
}
