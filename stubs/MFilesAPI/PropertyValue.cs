// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The value of one property definition.</summary>
	public class PropertyValue
	{
		public int PropertyDef;
		public TypedValue TypedValue = new TypedValueClass();

		internal PropertyValue copy()
		{
			PropertyValue result = new PropertyValueClass();
			result.PropertyDef = PropertyDef;
			result.TypedValue = TypedValue == null ? null : TypedValue.copy();
			return result;
		}
	}
}
