namespace com.renvonix.engineering
{
	
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	
	/// <summary>
	/// The file type codes here start at 0 for sat and use -1 for unknown, unlike the import
	/// options where unknown is 0 and sat is 1.
	/// </summary>
	[System.Serializable]
	public sealed class InsertSurfaceOperationOptions
	{
		// Indicates if stitching is to occur on insert
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if stitching is to occur on insert  </p> </p> </p></summary>
		private int stitchOnInsert;
		
		// Indicates if healing is to occur on insert
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if healing is to occur on insert  </p> </p> </p></summary>
		private bool healOnInsert;
		
		// Indicates if tolerance is to occur on insert
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if tolerance is to occur on insert  </p> </p> </p></summary>
		private bool makeTolerantOnInsert;
		
		// Indicates if units are to be overridden on insert
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if units are to be overridden on insert  </p> </p> </p></summary>
		private bool overrideUnits;
		
		// Indicates the units to use on override
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the units to use on override  </p> </p> </p></summary>
		private int overrideUnitsCode;
		
		// Indicates if the surface insert options dialog should be shown
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if the surface insert options dialog should be shown  </p> </p> </p></summary>
		private bool showOptionsOnInsert;
		
		// Indicates if the text flag is set
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if the text flag is set  </p> </p> </p></summary>
		private bool isText;
		
		// Indicates if attributes are to be restored
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if attributes are to be restored  </p> </p> </p></summary>
		private bool restoreAttributes;
		
		// The type of the file to be imported (e.g. sat, iges, etc.)
		/// <summary>
		/// 
		/// <p> <p> <p> The type of the file to be imported (e.g. sat, iges, etc.)  </p> </p> </p></summary>
		private int fileType;
		
		// Indicates the unit to be used in surface insert operation
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the unit to be used in surface insert operation  </p> </p> </p></summary>
		private int unit;
		
		// Sat file type
		/// <summary>
		/// 
		/// <p> <p> <p>Sat file type  </p> </p> </p></summary>
		public const int SAT_FILE_TYPE = 0;
		
		// Iges file type
		/// <summary>
		/// 
		/// <p> <p> <p> Iges file type  </p> </p> </p></summary>
		public const int IGES_FILE_TYPE = 1;
		
		// Open nurbs file type
		/// <summary>
		/// 
		/// <p> <p> <p> Open nurbs file type  </p> </p> </p></summary>
		public const int OPEN_NURBS_FILE_TYPE = 2;
		
		// Unknown file type
		/// <summary>
		/// 
		/// <p> <p> <p> Unknown file type  </p> </p> </p></summary>
		public const int UNKNOWN_FILE_TYPE = -1;
		
		/// <summary>Default constructor
		/// 
		/// </summary>
		public InsertSurfaceOperationOptions()
		{
			{
				
				// Stitching is an int here rather than a flag, so values other than 0 and 1 can be
				// stored.
				stitchOnInsert = 0;
				healOnInsert = false;
				makeTolerantOnInsert = false;
				overrideUnits = false;
				overrideUnitsCode = 2;
				// The options dialog and the text flag default to true; attributes are not
				// restored by default.
				showOptionsOnInsert = true;
				isText = true;
				restoreAttributes = false;
				fileType = InsertSurfaceOperationOptions.UNKNOWN_FILE_TYPE;
				unit = 3;
			}
		}
		
		/// <summary>Copy constructor
		/// 
		/// </summary>
		public InsertSurfaceOperationOptions(InsertSurfaceOperationOptions target)
		{
			{
				
				// The defaults are set first, so fields not copied below keep them.
				stitchOnInsert = 0;
				healOnInsert = false;
				makeTolerantOnInsert = false;
				overrideUnits = false;
				overrideUnitsCode = 2;
				showOptionsOnInsert = true;
				isText = true;
				restoreAttributes = false;
				fileType = InsertSurfaceOperationOptions.UNKNOWN_FILE_TYPE;
				unit = 3;
				
				
				// A null target throws here.
				stitchOnInsert = target.stitchOnInsert;
				healOnInsert = target.healOnInsert;
				makeTolerantOnInsert = target.makeTolerantOnInsert;
				overrideUnits = target.overrideUnits;
				overrideUnitsCode = target.overrideUnitsCode;
				// showOptionsOnInsert, isText, restoreAttributes and unit are copied as well.
				showOptionsOnInsert = target.showOptionsOnInsert;
				isText = target.isText;
				restoreAttributes = target.restoreAttributes;
				unit = target.unit;
				fileType = target.fileType;
			}
		}
		
		/// <summary>Specifies if stitching is to occur on insert
		/// 
		/// </summary>
		public void  setStitchOnInsert(int value)
		{
			// Takes any int; the default of 0 is the only value set here.
			stitchOnInsert = value;
		}
		
		/// <summary>Returns if stitching is to occur on insert
		/// 
		/// </summary>
		public int getStitchOnInsert()
		{
			return stitchOnInsert;
		}
		
		/// <summary>Specifies if healing is to occur on insert
		/// 
		/// </summary>
		public void  setHealOnInsert(bool value)
		{
			healOnInsert = value;
		}
		
		/// <summary>Returns if healing is to occur on insert
		/// 
		/// </summary>
		public bool getHealOnInsert()
		{
			return healOnInsert;
		}
		
		/// <summary>Specifies if tolerance is to occur on insert
		/// 
		/// </summary>
		public void  setMakeTolerantOnInsert(bool value)
		{
			makeTolerantOnInsert = value;
		}
		
		/// <summary>Returns if tolerance is to occur on insert
		/// 
		/// </summary>
		public bool getMakeTolerantOnInsert()
		{
			return makeTolerantOnInsert;
		}
		
		/// <summary>Specifies if units are to be overridden on insert
		/// 
		/// </summary>
		public void  setOverrideUnits(bool value)
		{
			overrideUnits = value;
		}
		
		/// <summary>Returns if units are to be overridden on insert
		/// 
		/// </summary>
		public bool getOverrideUnits()
		{
			return overrideUnits;
		}
		
		/// <summary>Specifies units to be used if overridden
		/// 
		/// </summary>
		public void  setOverrideUnitsCode(int value)
		{
			overrideUnitsCode = value;
		}
		
		/// <summary>Returns units to be used if overridden
		/// 
		/// </summary>
		public int getOverrideUnitsCode()
		{
			return overrideUnitsCode;
		}
		
		/// <summary>Specifies if the surface insert options dialog should be shown
		/// 
		/// </summary>
		public void  setShowOptionsOnInsert(bool value)
		{
			showOptionsOnInsert = value;
		}
		
		/// <summary>Returns if the surface insert options dialog should be shown
		/// 
		/// </summary>
		public bool getShowOptionsOnInsert()
		{
			return showOptionsOnInsert;
		}
		
		/// <summary>Returns the unit to be used in insert operation
		/// 
		/// </summary>
		public int getUnit()
		{
			return unit;
		}
		
		/// <summary>Sets the unit to be used in insert operation
		/// 
		/// </summary>
		public void  setUnit(int unit)
		{
			this.unit = unit;
		}
		
		/// <summary>Returns the type of the file that is about to be imported
		/// 
		/// </summary>
		public int getFileType()
		{
			return fileType;
		}
		
		/// <summary>Specifies the type of the file that is about to be imported
		/// 
		/// </summary>
		public void  setFileType(int value)
		{
			fileType = value;
		}
		
		/// <summary>Returns true if the text flag should be set
		/// 
		/// </summary>
		public bool getisTextFlag()
		{
			return isText;
		}
		
		/// <summary>Specifies if the text flag should be set to true
		/// 
		/// </summary>
		public void  setisTextFlag(bool bisText)
		{
			isText = bisText;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			object result = base.MemberwiseClone();
			
			return result;
		}
		
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
