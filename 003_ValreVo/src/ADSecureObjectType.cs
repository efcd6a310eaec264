using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a secure object, used as the index of a folder's default child policy")]
	public enum ADSecureObjectType
	{
		ADDefaultFolderPolicy = -1
	}
}
