// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>What a search condition tests: a property or the object status.</summary>
	public class Expression
	{
		public int DataPropertyValuePropertyDef = -1;
		private MFStatusType statusType;
		private bool testsStatus;

		public MFStatusType DataStatusValueType
		{
			get { return statusType; }
			set { statusType = value; testsStatus = true; }
		}

		internal bool TestsStatus
		{
			get { return testsStatus; }
		}

		internal Expression copy()
		{
			Expression result = new ExpressionClass();
			result.DataPropertyValuePropertyDef = DataPropertyValuePropertyDef;
			result.statusType = statusType;
			result.testsStatus = testsStatus;
			return result;
		}
	}
}
