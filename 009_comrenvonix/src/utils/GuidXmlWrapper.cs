using System;
using com.renvonix.utils;
using com.renvonix.xml;
using com.ms.com;
using com.ms.wfc.ui;
using com.ms.vjsharp;
namespace com.renvonix.utils
{
	/// <summary>  Provides wrapping abilities for XML serialization.
	/// </summary>
	
	public class GuidXmlWrapper:XmlWrapperBase
	{
		/// <summary>
		/// Null until the Guid property is set when the wrapper is built by the parameterless
		/// constructor.
		/// </summary>
		private Guid guid;
		
		public GuidXmlWrapper(Guid guid)
		{
			this.guid = guid;
		}
		
		/// <summary>  Standard serializable wrapper constructor.
		/// </summary>
		
		public GuidXmlWrapper()
		{
			this.guid = null;
		}
		
		/// <summary>  Gets the constructed GUID.
		/// </summary>
		/// <summary> Sets the wrapped guid.
		/// </summary>
		
		public virtual System.String Guid
		{
			get
			{
				// Reading before a GUID is set throws a null reference.
				return guid.ToString();
			}
			
			set
			{
				// A null value stores the null GUID rather than null.
				guid = new Guid(value);
			}
			
		}
		
		public virtual Guid toWrappedObject()
		{
			return this.guid;
		}
	}
}
