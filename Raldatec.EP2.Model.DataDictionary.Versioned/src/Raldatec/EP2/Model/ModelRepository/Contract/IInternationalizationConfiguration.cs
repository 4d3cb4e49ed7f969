namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using System;

    /// <summary>
    /// Configuration interface for internationalization settings.
    /// </summary>
    public interface IInternationalizationConfiguration
    {
        /// <summary>
        /// Gets the time zone in which the Messages are formatted.
        /// </summary>
        TimeZoneInfo TimeZone { get; }

        /// <summary>
        /// Gets the biggest two digit year for which this application remains compatible with EP2. 
        /// This is needed since EP2 uses two digit year values. Different hosts might interpret this differently, thus - until goverment move purely to four digit years - this setting is imperative for this application to remain compliant. If in doubt this value should be set to 99 since that corresponds to EP2 expected semantics (i.e all years are 20YY).
        /// </summary>
        int CalendarTwoDigitYearMax { get; }
    }
}
