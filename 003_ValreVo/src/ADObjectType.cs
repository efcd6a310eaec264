using System.ComponentModel;

namespace ValreVo
{
	[Description("Kind of an automation object")]
	public enum ADObjectType
	{
		ADObjectRoot = 0,
		ADObjectRepository = 1,
		AD_Repository = ADObjectRepository,
		ADObjectFolder = 2,
		ADObjectFolderItem = 3,
		ADType_FolderItem = ADObjectFolderItem,
		_adObjectTypeSession = 4,
		ADTeamType = 5,
		ADTeamRoleType = 6,
		ADOccurrence = 7,
		OBJTYPE_OCCURRENCE = ADOccurrence,
		CONFIGURATION = 8,
		adObjTypeAssemblyConstraint = 9,
		AD_OBJECT_EXPLODED_VIEW = 10,
		AD_OBJECT_EXPLODED_VIEW_STEP = 11,
		AD_OBJ_SAVED_VIEW = 12,
		PART_FEATURE = 13,
		ADObjTypeSketch = 14,
		adPart3DSketch = 15,
		ADObjectTypeParameter = 16,
		ADObjectTypeSketchFigure = 17,
		iadSketchFigure = ADObjectTypeSketchFigure,
		OT_Renvonix_3DSketchFigure = 18,
		adObjectDimension = 20,
		ADObject_TypeBody = 21,
		adObjectTopolgy = 22,
		ADShellObject = 23,
		ADFaceObject = 24,
		AD_EDGE = 25,
		COEDGE = 26,
		AD_OBJECT_VERTEX = 27,
		adSURFACE = 28,
		AD_DESIGN_AXIS = 29,
		enumADTypeDesignPlane = 30,
		ADObjectTypeDesignPoint = 31,
		adObjectDesignSurface = 32
	}
}
