// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>One condition of a search: expression, comparison and value.</summary>
	public class SearchCondition
	{
		public MFConditionType ConditionType;
		public Expression Expression;
		public TypedValue TypedValue;

		internal SearchCondition copy()
		{
			SearchCondition result = new SearchConditionClass();
			result.ConditionType = ConditionType;
			result.Expression = Expression == null ? null : Expression.copy();
			result.TypedValue = TypedValue == null ? null : TypedValue.copy();
			return result;
		}
	}
}
