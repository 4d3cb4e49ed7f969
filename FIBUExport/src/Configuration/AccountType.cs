/*
 * Account kinds, each pinned to an explicit numeric code (0, 1, 6, 9) instead of its position.
 */
namespace FIBUExport.Configuration
{
	public enum AccountType
	{
		Sachkonto = 0,
		Debitor = 1,
		Bank = 6,
		Kreditor = 9,
	}
}
