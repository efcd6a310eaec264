namespace com.renvonix.engineering
{
	
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	
	/// <summary>
	/// The defaults below are repeated in the copy constructor; a change to one set has to be made
	/// in both.
	/// </summary>
	[System.Serializable]
	public sealed class ImportFileOperationOptions
	{
		// Indicates if healing is to occur on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if healing is to occur on import  </p> </p> </p></summary>
		private bool healOnImport;
		
		// Indicates if tolerance is to occur on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if tolerance is to occur on import  </p> </p> </p></summary>
		private bool makeTolerantOnImport;
		
		// Indicates if discarding of non solid faces is to occur on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if discarding of non solid faces is to occur on import  </p> </p> </p></summary>
		private bool discardNonSolidFaces;
		
		// Indicates if stitching is to occur on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if stitching is to occur on import  </p> </p> </p></summary>
		private bool stitchOnImport;
		
		// Indicates if unstitching is to occur on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if unstitching is to occur on import  </p> </p> </p></summary>
		private bool unstitchOnImport;
		
		// Indicates if units are to be overridden on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if units are to be overridden on import  </p> </p> </p></summary>
		private bool overrideUnits;
		
		// Indicates if a check body report should be created
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if a check body report should be created  </p> </p> </p></summary>
		private bool createCheckBodyReport;
		
		// Indicates the level of check body to be performed
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the level of check body to be performed  </p> </p> </p></summary>
		private int checkBodyLevel;
		
		// Indicates if a healing report should be created
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if a healing report should be created  </p> </p> </p></summary>
		private bool createHealingReport;
		
		// Indicates if a conversion log should be created
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if a conversion log should be created  </p> </p> </p></summary>
		private bool createConversionLog;
		
		// Indicates if an import advisor should be shown
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if an import advisor should be shown  </p> </p> </p></summary>
		private bool showImportAdvisor;
		
		// Indicates the units to use on override
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the units to use on override  </p> </p> </p></summary>
		private int overrideUnitsCode;
		
		// The type of the file to be imported (e.g. sat, iges, step, etc.)
		/// <summary>
		/// 
		/// <p> <p> <p> The type of the file to be imported (e.g. sat, iges, step, etc.)  </p> </p> </p></summary>
		private int fileType;
		
		// Indicates the unit to be used in import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the unit to be used in import  </p> </p> </p></summary>
		private int unit;
		
		// Indicates if the acad viewport projection is to be respected on import
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if the acad viewport projection is to be respected on import  </p> </p> </p></summary>
		private bool acadMaintainViewportProjection;
		
		// Indicates if acad visible layers are to be imported exclusively
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if acad visible layers are to be imported exclusively  </p> </p> </p></summary>
		private bool acadImportOnlyVisibleLayers;
		
		// Unknown file type
		/// <summary>
		/// 
		/// <p> <p> <p> Unknown file type  </p> </p> </p></summary>
		public const int UNKNOWN_FILE_TYPE = 0;
		
		// Sat file type
		/// <summary>
		/// 
		/// <p> <p> <p> Sat file type  </p> </p> </p></summary>
		public const int SAT_FILE_TYPE = 1;
		
		// Iges file type
		/// <summary>
		/// 
		/// <p> <p> <p> Iges file type  </p> </p> </p></summary>
		public const int IGES_FILE_TYPE = 2;
		
		// Step file type
		/// <summary>
		/// 
		/// <p> <p> <p> Step file type  </p> </p> </p></summary>
		public const int STEP_FILE_TYPE = 3;
		
		// Dwg file type
		/// <summary>
		/// 
		/// <p> <p> <p> Dwg file type  </p> </p> </p></summary>
		public const int DWG_FILE_TYPE = 4;
		
		// Dxf file type
		/// <summary>
		/// 
		/// <p> <p> <p> Dxf file type  </p> </p> </p></summary>
		public const int DXF_FILE_TYPE = 5;
		
		// Cgm file type
		/// <summary>
		/// 
		/// <p> <p> <p> Cgm file type  </p> </p> </p></summary>
		public const int CGM_FILE_TYPE = 5;
		
		// Native step file type
		/// <summary>
		/// 
		/// <p> <p> <p> Native step file type  </p> </p> </p></summary>
		public const int NATIVE_RENVONIX_STEP_FILE_TYPE = 6;
		
		// Image file type
		/// <summary>
		/// 
		/// <p> <p> <p> Image file type  </p> </p> </p></summary>
		public const int IMAGE_FILE_TYPE = 7;
		
		// Open nurbs file type
		/// <summary>
		/// 
		/// <p> <p> <p> Open nurbs file type  </p> </p> </p></summary>
		public const int OPEN_NURBS_FILE_TYPE = 8;
		
		/// <summary>Default constructor
		/// 
		/// </summary>
		public ImportFileOperationOptions()
		{
			{
				// Stitching is the only geometry repair switched on by default; healing, tolerance
				// and discarding faces are off.
				healOnImport = false;
				
				makeTolerantOnImport = false;
				discardNonSolidFaces = false;
				stitchOnImport = true;
				unstitchOnImport = false;
				overrideUnits = false;
				// The override code is stored even while overrideUnits is false, so it only takes
				// effect once the flag is set.
				overrideUnitsCode = 2;
				createCheckBodyReport = false;
				// The default check level is 10; no range is enforced by the setter.
				checkBodyLevel = 10;
				createHealingReport = false;
				createConversionLog = false;
				showImportAdvisor = false;
				fileType = UNKNOWN_FILE_TYPE;
				// The default unit is 3, a separate field from the override code of 2.
				unit = 3;
				// Both acad options default to true, so viewport projection is kept and only
				// visible layers come in unless turned off.
				acadMaintainViewportProjection = true;
				acadImportOnlyVisibleLayers = true;
			}
		}
		
		/// <summary>Copy constructor
		/// 
		/// </summary>
		public ImportFileOperationOptions(ImportFileOperationOptions target)
		{
			{
				// The defaults are set first, so fields not copied below keep them.
				healOnImport = false;
				
				makeTolerantOnImport = false;
				discardNonSolidFaces = false;
				stitchOnImport = true;
				unstitchOnImport = false;
				overrideUnits = false;
				overrideUnitsCode = 2;
				createCheckBodyReport = false;
				checkBodyLevel = 10;
				createHealingReport = false;
				createConversionLog = false;
				showImportAdvisor = false;
				fileType = UNKNOWN_FILE_TYPE;
				unit = 3;
				acadMaintainViewportProjection = true;
				acadImportOnlyVisibleLayers = true;
				
				// A null target throws here.
				healOnImport = target.healOnImport;
				makeTolerantOnImport = target.makeTolerantOnImport;
				discardNonSolidFaces = target.discardNonSolidFaces;
				stitchOnImport = target.stitchOnImport;
				unstitchOnImport = target.unstitchOnImport;
				overrideUnits = target.overrideUnits;
				overrideUnitsCode = target.overrideUnitsCode;
				createCheckBodyReport = target.createCheckBodyReport;
				checkBodyLevel = target.checkBodyLevel;
				createHealingReport = target.createHealingReport;
				createConversionLog = target.createConversionLog;
				showImportAdvisor = target.showImportAdvisor;
				fileType = target.fileType;
				unit = target.unit;
				acadMaintainViewportProjection = target.acadMaintainViewportProjection;
				acadImportOnlyVisibleLayers = target.acadImportOnlyVisibleLayers;
			}
		}
		
		/// <summary>Specifies if healing is to occur on import
		/// 
		/// </summary>
		public void  setHealOnImport(bool value)
		{
			healOnImport = value;
		}
		
		/// <summary>Returns if healing is to occur on import
		/// 
		/// </summary>
		public bool getHealOnImport()
		{
			return healOnImport;
		}
		
		/// <summary>Specifies if tolerance is to occur on import
		/// 
		/// </summary>
		public void  setMakeTolerantOnImport(bool value)
		{
			makeTolerantOnImport = value;
		}
		
		/// <summary>Returns if tolerance is to occur on import
		/// 
		/// </summary>
		public bool getMakeTolerantOnImport()
		{
			return makeTolerantOnImport;
		}

		/// <summary>Specifies if discarding of non solid faces is to occur on import
		/// 
		/// </summary>
		public void  setDiscardNonSolidFaces(bool value)
		{
			discardNonSolidFaces = value;
		}
		
		/// <summary>Returns if discarding of non solid faces is to occur on import
		/// 
		/// </summary>
		public bool getDiscardNonSolidFaces()
		{
			return discardNonSolidFaces;
		}
		
		/// <summary>Specifies if stitching is to occur on import
		/// 
		/// </summary>
		public void  setStitchOnImport(bool value)
		{
			stitchOnImport = value;
		}
		
		/// <summary>Returns if stitching is to occur on import
		/// 
		/// </summary>
		public bool getStitchOnImport()
		{
			return stitchOnImport;
		}
		
		/// <summary>Specifies if unstitching is to occur on import
		/// 
		/// </summary>
		public void  setUnStitchOnImport(bool value)
		{
			unstitchOnImport = value;
		}
		
		/// <summary>Returns if unstitching is to occur on import
		/// 
		/// </summary>
		public bool getUnStitchOnImport()
		{
			return unstitchOnImport;
		}
		
		/// <summary>Specifies if units are to be overridden on import
		/// 
		/// </summary>
		public void  setOverrideUnits(bool value)
		{
			overrideUnits = value;
		}
		
		/// <summary>Returns if units are to be overridden on import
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
			// Takes any int without checking it against the unit codes.
			overrideUnitsCode = value;
		}
		
		/// <summary>Returns units to be used if overridden
		/// 
		/// </summary>
		public int getOverrideUnitsCode()
		{
			return overrideUnitsCode;
		}
		
		/// <summary>Specifies if a check body report should be created
		/// 
		/// </summary>
		public void  setCreateCheckBodyReport(bool value)
		{
			createCheckBodyReport = value;
		}
		
		/// <summary>Returns if a check body report should be created
		/// 
		/// </summary>
		public bool getCreateCheckBodyReport()
		{
			return createCheckBodyReport;
		}
		
		/// <summary>Specifies if a healing report should be created
		/// 
		/// </summary>
		public void  setCreateHealingReport(bool value)
		{
			createHealingReport = value;
		}
		
		/// <summary>Returns if a healing report should be created
		/// 
		/// </summary>
		public bool getCreateHealingReport()
		{
			return createHealingReport;
		}
		
		/// <summary>Specifies if a conversion log should be created
		/// 
		/// </summary>
		public void  setCreateConversionLog(bool value)
		{
			createConversionLog = value;
		}
		
		/// <summary>Returns if a conversion log should be created
		/// 
		/// </summary>
		public bool getCreateConversionLog()
		{
			return createConversionLog;
		}
		
		/// <summary>Returns the unit to be used in import operation
		/// 
		/// </summary>
		public int getUnit()
		{
			return unit;
		}
		
		/// <summary>Sets the unit to be used in import operation
		/// 
		/// </summary>
		public void  setUnit(int unit)
		{
			// Takes any int without checking it against the unit codes.
			this.unit = unit;
		}
		
		/// <summary>Returns true if ProjectAlongZAxis projection is to be respected during acad import operation
		/// 
		/// </summary>
		public bool getAcadMaintainViewportProjection()
		{
			return this.acadMaintainViewportProjection;
		}
		
		/// <summary>Sets if ProjectAlongZAxis projection is to be respected during acad import operation
		/// 
		/// </summary>
		public void  setAcadMaintainViewportProjection(bool acadMaintainViewportProjection)
		{
			this.acadMaintainViewportProjection = acadMaintainViewportProjection;
		}
		
		/// <summary>Returns true if only visible layers are to be imported
		/// 
		/// </summary>
		public bool getAcadImportOnlyVisibleLayers()
		{
			return this.acadImportOnlyVisibleLayers;
		}
		
		/// <summary>Sets if only visible layers are to be imported
		/// 
		/// </summary>
		public void  setAcadImportOnlyVisibleLayers(bool acadImportOnlyVisibleLayers)
		{
			this.acadImportOnlyVisibleLayers = acadImportOnlyVisibleLayers;
		}
		
		/// <summary>Specifies if an import advisor should be shown
		/// 
		/// </summary>
		public void  setShowImportAdvisor(bool value)
		{
			showImportAdvisor = value;
		}
		
		/// <summary>Returns if an import advisor should be shown
		/// 
		/// </summary>
		public bool getShowImportAdvisor()
		{
			return showImportAdvisor;
		}
		
		/// <summary>Specifies the check body level to be performed
		/// 
		/// </summary>
		public void  setCheckBodyLevel(int value)
		{
			checkBodyLevel = value;
		}
		
		/// <summary>Returns the check body level that is to be performed
		/// 
		/// </summary>
		public int getCheckBodyLevel()
		{
			return checkBodyLevel;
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
			// Takes any int; the file type constants above include two names with the value 5.
			fileType = value;
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
