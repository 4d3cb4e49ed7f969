/*
 * Plugs into ImportStrategy with a payment list that is always empty, the fixed file name prefix
 * "dta_", and the value of a counter for entries ignored by activation date.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using FIBUExport.Resources;
using FIBUExport.Configuration.Export.CSV;

namespace FIBUExport.Transformation.Import.DTA
{
  public class ImportDTA : ImportStrategy
  {
     private int igonredByActivationDate;
     private List<CSVBooking> bookings;


    public ImportDTA()
    {

    }

    public override ArrayList Bookings
    {
      // Returns a fresh, empty list on each call; the booking count only sets its initial
      // capacity.
      get { return new ArrayList(bookings.Count); }
    }

    public override ArrayList Payments
    {
      get { return new ArrayList(); }
    }


    public override int IgnoredByActivationDate
    {
      get { return igonredByActivationDate; }
    }

    public override string FileNamePrefix
    {
      get { return "dta_"; }
    }

  }
}
