using System;
namespace com.renvonix.utils
{
	[Serializable()]
	public class ErrorState
	{
		public const int ACIS_SUBSYSTEM = (int)(1);
		public const int DCM_SUBSYSTEM = (int)(2);
		private int source;
		private int id;
		private string message;
		private string helpUrl;
		public ErrorState(int source, int id, string message, string helpUrl)
		{
			this.source = source;
			this.id = id;
			this.message = message;
			this.helpUrl = helpUrl;
		}
		
		public virtual string getHelpUrl()
		{
			string result = helpUrl;
			return result;
		}
		
		public virtual int getId()
		{
			int result = id;
			return result;
		}
		
		public virtual string getMessage()
		{
			string result = message;
			return result;
		}
		
		public virtual int getSource()
		{
			int result = source;
			return result;
		}
		public override string ToString()
		{
			string result = this.getMessage();
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags((uint)4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object result = base.MemberwiseClone();
			return result;
		}
	}
}
