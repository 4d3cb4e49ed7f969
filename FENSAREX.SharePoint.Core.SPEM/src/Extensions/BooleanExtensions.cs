namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
	using Microsoft.SharePoint;

	/// <summary>
	/// For BooleanExtensions
	/// </summary>
	public static class BooleanExtensions
	{
		/// <summary>
		/// Converts a boolean value to yes or no string value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public static string ToStringYn(this bool value)
		{
			// Returns fixed English text, so the result does not change with the culture.
			return ((value) ? "Yes" : "No");
		}
	}
}
