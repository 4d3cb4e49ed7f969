/*
 * Translates a nullable ItemAuthorisationResult into the ISO item result code as a nullable short.
 * The static method does the work, and the AutoMapper type converter method only delegates to it.
 */
using AutoMapper;
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter
{
	public class ItemAuthorisationResultConverter : ITypeConverter<Nullable<ItemAuthorisationResult>, Nullable<short>>
	{
		public static Nullable<short> Convert(Nullable<ItemAuthorisationResult> source)
		{
			if(source.HasValue)
			{
				switch(source.Value)
				{
					case ItemAuthorisationResult.Approved:
						return (short)IsoItemAuthorisationResultCode.Approved;

					case ItemAuthorisationResult.Approved_Modified:
						return (short)IsoItemAuthorisationResultCode.ModifiedConfirmationRequired;

					case ItemAuthorisationResult.Declined_Generic:
						return (short)IsoItemAuthorisationResultCode.Declined;

					case ItemAuthorisationResult.Declined_FundsTooLow:
						return (short)IsoItemAuthorisationResultCode.DeclinedFundsTooLow;
				}
			}

			// Null input gives null instead of throwing. So does any value not matched by the four
			// cases above.
			return null;
		}

		public Nullable<short> Convert(Nullable<ItemAuthorisationResult> source, Nullable<short> destination, ResolutionContext context)
		{
			return Convert(source);
		}
	}
}
