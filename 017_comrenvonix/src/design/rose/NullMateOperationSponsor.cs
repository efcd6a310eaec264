using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;


namespace com.renvonix.design.rose
{
	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class NullMateOperationSponsor : MateOperationSponsor
	{
		public NullMateOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(NullMateOperation)), "NullMateOperation")
		{
		}
		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override MateOperation newImportMateOperation(RoseObject entity, OperationTargetProxy firstProxy, Sequence secondProxyList)
		{
			// A null mate stores no data of its own, so the proxies passed in are ignored and only
			// the workspace is used.
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			NullMateOperation nullMateOperation = new NullMateOperation(designWorkspaceSponsor.getCurrentImportWorkspace());
			return nullMateOperation;
		}
	}
}
