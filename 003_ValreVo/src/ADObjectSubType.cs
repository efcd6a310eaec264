using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of a session or folder item")]
	public enum ADObjectSubType
	{
		AD_ASSEMBLY = 0,
		ADDsAssembly = AD_ASSEMBLY,
		adObjectSubAssembly = AD_ASSEMBLY,
		ADSubType_Assembly = AD_ASSEMBLY,
		AD_PART = 1,
		ADDsPart = AD_PART,
		adObjectSubPart = AD_PART,
		ADSubType_Part = AD_PART,
		AD_DRAWING = 2,
		ADSubType_Drawing = AD_DRAWING,
		ADSession_BOMTable = 3,
		ADSubType_BOM = ADSession_BOMTable,
		ADSubType_Folder = 4,
		ADSubType_Scripting = 5,
		ADSubType_PartPartial = 6,
		ADDsPartSheetMetal = 7,
		adObjectSubPartSheetMetal = ADDsPartSheetMetal,
		ADSubType_AssemblyPartial = 8,
		ADSubType_AssemblyDocument = 9
	}
}
