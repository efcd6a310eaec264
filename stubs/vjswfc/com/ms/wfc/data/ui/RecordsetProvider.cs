// Stand-in for WFC (com.ms.wfc.data.ui), written for this project: takes the recordset of a data member
// from a data source and tells when it has one.
namespace com.ms.wfc.data.ui
{
	public class RecordsetProvider
	{
		private IDataSource dataSource;

		private string dataMember = "";

		private global::com.ms.wfc.core.EventHandler acquireRecordset;

		public virtual IDataSource getDataSource()
		{
			return dataSource;
		}

		public virtual void setDataSource(IDataSource value)
		{
			dataSource = value;
			acquire();
		}

		public virtual string getDataMember()
		{
			return dataMember;
		}

		public virtual void setDataMember(string value)
		{
			dataMember = value;
			acquire();
		}

		/// <summary>The recordset of the data member, or null.</summary>
		public virtual Recordset getRecordset()
		{
			if (dataSource == null)
			{
				return null;
			}
			if (dataSource is Recordset)
			{
				return (Recordset)dataSource;
			}
			return dataSource.getDataMember(dataMember, java.lang.Class.FromType(typeof(Recordset))) as Recordset;
		}

		public virtual void setOnAcquireRecordset(global::com.ms.wfc.core.EventHandler value)
		{
			acquireRecordset = value;
			acquire();
		}

		private void acquire()
		{
			if (acquireRecordset != null && getRecordset() != null)
			{
				acquireRecordset.invoke(this, global::com.ms.wfc.core.Event.EMPTY);
			}
		}
	}
}
