// Stand-in for WFC (com.ms.wfc.data), written for this project: one named property of an ADO object.
namespace com.ms.wfc.data
{
	public class AdoProperty
	{
		private readonly string name;

		private readonly object value;

		public virtual string getName()
		{
			return name;
		}

		public virtual string getString()
		{
			return value == null ? null : value.ToString();
		}

		public virtual int getInt()
		{
			return System.Convert.ToInt32(value);
		}
	}
}
