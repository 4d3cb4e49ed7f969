/*
 * Translates a nullable communication type number between the Ep2Version0501OrLess form and the
 * internal form, turning 6 into 7 inward and 7 into 6 outward; null and all other values pass
 * unchanged, and the AutoMapper entry point always converts inward.
 */
using AutoMapper;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter
{
	public class Ep2CommunicationTypeConverter : ITypeConverter<short?, short?>
	{
		public enum Direction
		{
			FromEp2Version0501OrLessToInternal,
			ToEp2Version0501OrLessFromInternal
		}

		public short? Convert(short? source, short? destination, ResolutionContext context)
		{
			return Convert(source, Direction.FromEp2Version0501OrLessToInternal);
		}

		public static short? Convert(short? value, Direction direction)
		{
			if (value == null)
			{
				return null;
			}

			if (direction == Direction.FromEp2Version0501OrLessToInternal)
			{
				if (value == 6)
				{
					// ECOM => ECIP
					return 7;
				}
				return value;
			}
			else if (direction == Direction.ToEp2Version0501OrLessFromInternal)
			{
				if (value == 7)
				{
					// ECIP => ECOM
					return 6;
				}
				return value;
			}
			else
			{
				// Reached only for a Direction cast from a number outside its two named members.
				throw new NotImplementedException("Ep2CommunicationTypeConverter:  not supported direction");
			}
		}
	}
}
