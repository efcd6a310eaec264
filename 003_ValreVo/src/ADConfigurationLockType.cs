using System.ComponentModel;

namespace ValreVo
{
	[Description("Lock bits of a design configuration")]
	public enum ADConfigurationLockType
	{
	}
}
