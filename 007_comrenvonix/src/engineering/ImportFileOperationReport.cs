namespace com.renvonix.engineering
{
	
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	
	using CheckTopologyDescription = com.renvonix.topology.CheckTopologyDescription;
	
	using Array = com.fenvovio.jgl.Array;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using Sequence = com.fenvovio.jgl.Sequence;
	
	/// <summary>
	/// A fresh report has an empty bad topology list and no healing analysis, so getHealingAnalysis
	/// returns null until it is set.
	/// </summary>
	[System.Serializable]
	public sealed class ImportFileOperationReport
	{
		// Indicates if this report has been shown to a user yet
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates if this report has been shown to a user yet  </p> </p> </p></summary>
		private bool previouslyShown;
		
		// Indicates the bad topology objects that were imported
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the bad topology objects that were imported  </p> </p> </p></summary>
		private Array badTopologyObjects;
		
		// Indicates the check topology description
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the check topology description  </p> </p> </p></summary>
		private CheckTopologyDescription checkTopologyDescription;
		
		// Indicates the healing analysis that was performed
		/// <summary>
		/// 
		/// <p> <p> <p> Indicates the healing analysis that was performed  </p> </p> </p></summary>
		private double[] healingAnalysis;
		
		// The key to the right import advisor
		/// <summary>
		/// 
		/// <p> <p> <p> The key to the right import advisor  </p> </p> </p></summary>
		private string importAdvisorKey;
		
		// True if we should suggest to the user that Heal on Import should have been turned on
		/// <summary>
		/// 
		/// <p> <p> <p> True if we should suggest to the user that Heal on Import should have been turned on  </p> </p> </p></summary>
		private bool suggestHeal;
		
		// True if we should suggest to the user that Make Tolerant on Import should have been turned on
		/// <summary>
		/// 
		/// <p> <p> <p> True if we should suggest to the user that Make Tolerant on Import should have been turned on  </p> </p> </p></summary>
		private bool suggestMakeTolerant;
		
		// True if we should suggest to the user that Discard Non Solid Faces on Import should have been turned on
		/// <summary>
		/// 
		/// <p> <p> <p> True if we should suggest to the user that Discard Non Solid Faces on Import should have been turned on  </p> </p> </p></summary>
		private bool suggestDiscardNonSolidFaces;
		
		// True if we should suggest to the user that Stitch should have been turned on
		/// <summary>
		/// 
		/// <p> <p> <p> True if we should suggest to the user that Stitch should have been turned on  </p> </p> </p></summary>
		private bool suggestStitch;
		
		// True if we should suggest to the user that Un Stitch should have been turned on
		/// <summary>
		/// 
		/// <p> <p> <p> True if we should suggest to the user that Un Stitch should have been turned on  </p> </p> </p></summary>
		private bool suggestUnstitch;

        /// <summary>Constructs a default import file operation report
        /// 
        /// </summary>
        public ImportFileOperationReport()
        {
            previouslyShown = false;
            // Created in the constructor and never replaced, so the list returned below is never
            // null.
            badTopologyObjects = new Array();
            checkTopologyDescription = new CheckTopologyDescription();
            importAdvisorKey = "";
            suggestHeal = false;
            suggestMakeTolerant = false;
            suggestDiscardNonSolidFaces = false;
            suggestStitch = false;
            suggestUnstitch = false;
        }
		
		/// <summary>Returns the list of bad topology objects generated during import
		/// 
		/// </summary>
		public Sequence getBadTopologyObjects()
		{
			// Returns the live list, so changes made by the caller change this report.
			return badTopologyObjects;
		}
		
		/// <summary>Returns a new list holding the bad topology objects generated during import
		/// 
		/// </summary>
		public Sequence getUniqueBadTopologyObjects()
		{
			// Every element is copied in order, so changes to the new list do not reach this
			// report.
			Array result = new Array();
			
			ForwardIterator iter = badTopologyObjects.start();
			while (!iter.atEnd())
			{
				// nextElement also advances the iterator, so the loop needs no separate advance
				// call.
				result.add(iter.nextElement());
			}
			
			return result;
		}
		
		/// <summary>
		/// 
		/// <p> <p> <p> Returns the check topology description that was generated during import  </p> </p> </p></summary>
		public CheckTopologyDescription getCheckTopologyDescription()
		{
			return checkTopologyDescription;
		}
		
		/// <summary>Returns the healing analysis that was generated during import
		/// 
		/// </summary>
		public double[] getHealingAnalysis()
		{
			// Returns the stored array itself, not a copy.
			return healingAnalysis;
		}
		
		/// <summary>Sets the healing analysis array that is to be returned
		/// 
		/// </summary>
		public void  setHealingAnalysis(double[] valueArray)
		{
			// A null array throws here and leaves the previous analysis in place.
			int length = valueArray.Length;
			int subscript = length;
			healingAnalysis = new double[subscript];
			// Stores a copy, so later writes to the caller's array do not change this report.
			java.lang.System.arraycopy(valueArray, 0, healingAnalysis, 0, length);
		}
		
		/// <summary>Sets the importAdvisorKey to the given value
		/// 
		/// </summary>
		public void  setImportAdvisorKey(string value)
		{
			// Stored as given, so a null key replaces the empty default.
			importAdvisorKey = value;
		}
		
		/// <summary>Returns the importAdvisorKey value
		/// 
		/// </summary>
		public string getImportAdvisorKey()
		{
			return importAdvisorKey;
		}
		
		/// <summary>Sets the suggested import options (if any) for the given import operation
		/// 
		/// </summary>
		public void  setSuggestedImportOptions(bool heal, bool makeTolerant, bool discardNonSolidFaces, bool stitch, bool unstitch)
		{
			suggestHeal = heal;
			suggestMakeTolerant = makeTolerant;
			this.suggestDiscardNonSolidFaces = discardNonSolidFaces;
			suggestStitch = stitch;
			suggestUnstitch = unstitch;
		}
		
		/// <summary>Returns whether or not we should suggest to the user that Heal on Import should have been turned on before importing
		/// 
		/// </summary>
		public bool getSuggestHeal()
		{
			return suggestHeal;
		}
		
		/// <summary>Returns whether or not we should suggest to the user that Make Tolerant on Import should have been turned on before importing
		/// 
		/// </summary>
		public bool getSuggestMakeTolerant()
		{
			return suggestMakeTolerant;
		}
		
		/// <summary>Returns whether or not we should suggest to the user that Discard Non Solid Faces should have been turned on before importing
		/// 
		/// </summary>
		public bool getSuggestDiscardNonSolidFaces()
		{
			return suggestDiscardNonSolidFaces;
		}
		
		/// <summary>Returns whether or not we should suggest to the user that Stitch should have been turned on before importing
		/// 
		/// </summary>
		public bool getSuggestStitch()
		{
			return suggestStitch;
		}
		
		/// <summary>Returns whether or not we should suggest to the user that Unstitch should have been turned on before importing
		/// 
		/// </summary>
		public bool getSuggestUnstitch()
		{
			return suggestUnstitch;
		}
		
		/// <summary>Returns whether or not we've shown this report to a user yet
		/// 
		/// </summary>
		public bool getPreviouslyShown()
		{
			return previouslyShown;
		}
		
		/// <summary>Sets whether or not we've shown this report to a user yet
		/// 
		/// </summary>
		public void  setPreviouslyShown(bool value)
		{
			previouslyShown = value;
		}
		
		/// <summary>
		/// Returns 1 if any bad topology object was recorded; otherwise the healing analysis
		/// decides.
		/// </summary>
		public int getErrorNumber()
		{
			int result;
			if (badTopologyObjects.size() > 0)
			{
				result = 1;
			}
			else
			{
				// An analysis shorter than 16 entries, or none at all, never counts as an error;
				// otherwise any positive value at index 1, 3, 5, 6 or 15 gives 1.
				if ((healingAnalysis != null) && (healingAnalysis.Length >= 16) && ((healingAnalysis[3] > 0) || (healingAnalysis[5] > 0) || (healingAnalysis[15] > 0) || (healingAnalysis[1] > 0) || (healingAnalysis[6] > 0)))
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			
			return result;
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
