/*
 * Import strategy for DTA input that exposes its booking list and activation-date counter through
 * the ImportStrategy members and uses the file-name prefix "dta_". Bookings builds a fresh
 * ArrayList on each call, so adding or removing items there does not touch the internal list, and
 * Payments always returns a new empty list.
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
     private List<CSVBooking> bookings = new List<CSVBooking>();


    public ImportDTA()
    {

    }

    public override ArrayList Bookings
    {
      // Returns a copy of the bookings list.
      get { return new ArrayList(bookings); }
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
