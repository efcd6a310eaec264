// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A typed value of a property or a search condition.</summary>
	public class TypedValue
	{
		private MFDataType dataType;
		private object value;

		public void SetValue(MFDataType dataType, object value)
		{
			this.dataType = dataType;
			this.value = value;
		}

		public MFDataType DataType
		{
			get { return dataType; }
		}

		/// <summary>
		/// A lookup list comes back as rows of four columns, the item ID in the first.
		/// </summary>
		public object Value
		{
			get
			{
				if (dataType == MFDataType.MFDatatypeMultiSelectLookup && value is object[] items)
				{
					object[,] rows = new object[items.Length, 4];
					for (int i = 0; i < items.Length; i++)
						rows[i, 0] = Vault.toInt(items[i]);
					return rows;
				}
				return value;
			}
		}

		public string DisplayValue
		{
			get
			{
				if (value == null)
					return "";
				if (value is object[] items)
				{
					string[] parts = new string[items.Length];
					for (int i = 0; i < items.Length; i++)
						parts[i] = System.Convert.ToString(items[i]);
					return string.Join("; ", parts);
				}
				if (value is bool flag)
					return flag ? "Yes" : "No";
				return System.Convert.ToString(value);
			}
		}

		internal object raw
		{
			get { return value; }
		}

		internal TypedValue copy()
		{
			TypedValue result = new TypedValueClass();
			result.dataType = dataType;
			result.value = value is object[] items ? (object[]) items.Clone() : value;
			return result;
		}
	}
}
