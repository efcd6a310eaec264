namespace com.renvonix.dcm
{
	using com.renvonix.constraint.server;
	using com.ms.com;
	using com.ms.win32;
	using com.ms.vjsharp.cor;
	/// <summary>
	/// The constructor is private, so no code outside this class can create an instance.
	/// </summary>
	public sealed class DimensionSystemAdapterFactory : ConstraintContextFactory
	{
		/// <summary>
		/// Registers this factory as the constraint context singleton when the class is first used
		/// (forceClassInitialization), as the kernel factories in acis/ do.
		/// </summary>
		static DimensionSystemAdapterFactory()
		{
			ConstraintContextFactory.initializeClass(new DimensionSystemAdapterFactory());
		}

		private DimensionSystemAdapterFactory()
		{
		}

		/// <summary>
		/// Each call creates a new, separate 2D context; no instance is shared.
		/// </summary>
		public override ConstraintContextUV newInstanceUV()
		{
			ConstraintContextUV retValue_1;
			retValue_1 = new DimensionSystemAdapterUV();
			return retValue_1;
		}

		public override ConstraintContextXYZ newInstanceXYZ()
		{
			DimensionSystemAdapterXYZ retValue_0;
			ConstraintContextXYZ retValue_1;
			retValue_0 = new DimensionSystemAdapterXYZ();
			retValue_1 = retValue_0;
			return retValue_1;
		}

		/// <summary>
		/// Calling this makes the runtime load and initialize the class.
		/// </summary>
		public static void forceClassInitialization()
		{
		}
	}
}
