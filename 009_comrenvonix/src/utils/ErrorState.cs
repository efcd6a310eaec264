/*
 * Serializable, read-only description of an error: the subsystem it came from, an id, a message
 * and a help URL. The source value isn't checked against the two subsystem constants.
 */
using System;
namespace com.renvonix.utils
{
	[Serializable()]
	public class ErrorState
	{
		public const int ACIS_SUBSYSTEM = 1;
		public const int DCM_SUBSYSTEM = 2;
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
			return helpUrl;
		}
		
		public virtual int getId()
		{
			return id;
		}
		
		public virtual string getMessage()
		{
			return message;
		}
		
		public virtual int getSource()
		{
			return source;
		}
		/// <summary>
		/// The text form is just the message, so a null message gives a null result.
		/// </summary>
		public override string ToString()
		{
			return this.getMessage();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags((uint)4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
