/*
 * Base for a reference from a STEP model to an external file. It keeps the file name and the
 * broker that made it, and subclasses turn the file into a workspace through getWorkspace.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.design.server;
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.os;
using com.renvonix.executive;
namespace com.renvonix.rose
{
	
	public abstract class ExternalReference
	{
		/// <summary>
		/// Open to subclasses as a cache: ExternalFile sets it on its first getWorkspace call and
		/// returns it afterwards.
		/// </summary>
		[JavaFlags(0x04)]
		public DesignWorkspace workspace;
		private System.String fileName;
		private ExternalReferenceBroker broker;
		
		public abstract EngineeringWorkspace getWorkspace(Profile userProfile, ImportFileOperationOptions importFileOptions);
		
		public ExternalReference(System.String fileName, ExternalReferenceBroker broker)
		{
			this.fileName = fileName;
			this.broker = broker;
		}
		
		public virtual System.String getFileName()
		{
			return fileName;
		}
		
		[JavaFlags(0x04)]
		public virtual ExternalReferenceBroker getReferenceBroker()
		{
			return broker;
		}
		
		[JavaFlags(0x408005)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		        
        [JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
