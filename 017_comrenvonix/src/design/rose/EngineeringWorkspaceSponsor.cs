using Enumeration = java.util.Enumeration;

using LString = com.renvonix.executive.locale.LString;
using STEPConverter = com.renvonix.rose.STEPConverter;
using EngineeringWorkspace = com.renvonix.engineering.server.EngineeringWorkspace;
using HashMap = com.fenvovio.jgl.HashMap;
using OrderedMap = com.fenvovio.jgl.OrderedMap;
using SList = com.fenvovio.jgl.SList;
using DimensionStyle = com.renvonix.engineering.DimensionStyle;
using DimensionUV = com.renvonix.engineering.DimensionUV;

using ConversionSponsor = com.renvonix.rose.ConversionSponsor;

namespace com.renvonix.design.rose
{
public abstract class EngineeringWorkspaceSponsor : ConversionSponsor
{
		
	//**************************
	// CREATORS
	//**************************

	public EngineeringWorkspaceSponsor( STEPConverter converter, java.lang.Class conversionClass, string entityName  ) : base( converter, conversionClass, entityName )	//Constructor
	{
	} // EngineeringWorkspaceSponsor ( STEPConverter converter, Class conversionClass, String entityName ) 



	//**************************
	// ACCESSORS
	//**************************

	public abstract int getWorkspaceCodepage();


	//***************************
	// METHODS
	//***************************
	
	public virtual void createLegacyDimStyles ( EngineeringWorkspace workspace, HashMap dimensionMap, bool addWorkspaceDimStyles, long ignoreDimPropBits )
	//This method creates all the DimStyles based on the resulting DimensionUV objects
	//The DimensionUV objects are added to onto the workspace when serializing the DrawingAnnotationUV object, but are not fully
	//initialized at that point because the entity map is not yet complete.
	//After the serialization method is done, the DimensionUV objects end up in a dimensionMap,
	//which maps the old style DimStyle information onto a list of DimensionUV objects that use this information
	{
		// search for unique dim styles from dimensions

		int newDimStyleId = workspace.getNextDimStyleId();

		// Starts with the workspace default so any old style equal to it is treated as a duplicate
		// rather than a new style.
		DimStyleHashSet newDimStyles = new DimStyleHashSet(ignoreDimPropBits);
		DimensionStyle defaultDimStyle = workspace.getDefaultDimStyle();      
		newDimStyles.add(defaultDimStyle);

		// look for old (non-standard) dimStyles
		DimStyleHashSet oldDimStyles = new DimStyleHashSet(ignoreDimPropBits);
		// Keys of dimensionMap are the old styles; each maps to the dimensions that used it.
		Enumeration dimStyleKeys = dimensionMap.keys();
		while (dimStyleKeys.hasMoreElements())
		{
			DimensionStyle oldStyle = (DimensionStyle) dimStyleKeys.nextElement();
			// add returns null when the style was new, or the collected style it matched. A new
			// style, or one equal to the default, goes into oldDimStyles.
			DimensionStyle match = newDimStyles.add(oldStyle);
			if (match == null || match == defaultDimStyle)
				oldDimStyles.add(oldStyle);
		}

		// add original drawing dim styles to entity map
		OrderedMap tempMap = new OrderedMap();
		Enumeration i = oldDimStyles.elements();
		while (i.hasMoreElements())
		{
			DimensionStyle entry = (DimensionStyle) i.nextElement();
			// if not from workspace add to it
			DimensionStyle newStyle = null;
			// A style equal to the default under the ignored bits reuses the default instead of
			// creating a copy.
			if (entry.isEqualTo(defaultDimStyle, ignoreDimPropBits))  
				newStyle = defaultDimStyle;
			else if (addWorkspaceDimStyles)
			{
				// The new name is the localized prefix followed by the id and a closing ">", e.g.
				// id 7 gives prefix + "7>".
				string name = LString.getLocalizedString("RENVONIX_NEW_DIM_SYTLE_NAME" ) + 
											newDimStyleId + ">";
				newStyle = new DimensionStyle(new java.lang.Integer(newDimStyleId), name);
				// Ids are handed out in sequence from getNextDimStyleId, one per created style.
				newDimStyleId ++;
				newStyle.setEqualTo(entry);
				tempMap.add(newStyle.getId(), newStyle);
			}

			// now update all dims with this old style
			if (newStyle != null)
			{
				// Fetches every dimension stored under this old style key so all of them switch to
				// the same new style.
				Enumeration j = dimensionMap.values(entry);
				while (j.hasMoreElements())
				{
					DimensionUV dim = (DimensionUV) j.nextElement();
					dim.setDimensionStyle(newStyle);
					// Called after setDimensionStyle so the annotations pick up the newly assigned
					// style.
					dim.syncAnnotationDimStyles();						
				}
			}
		}

		// New styles are added in one batch after all dimensions have been updated.
		workspace.addDimensionStyles(tempMap, false);
	}

	
	
	//**************************
	// INNER CLASSES
	//**************************

	public class DimStyleHashSet
	{
		/// <summary>
		/// Set of styles with equality decided by isEqualTo with the given ignored property bits,
		/// checked by a linear scan.
		/// </summary>
		public DimStyleHashSet(long ignoreDimPropBits)
		{
			dimStylesList = new SList();
			this.ignoreDimPropBits = ignoreDimPropBits;
		}
			
	 	/// <summary>
	 	/// Returns the matching existing entry, or null after appending the candidate; the order of
	 	/// insertion is kept.
	 	/// </summary>
	 	public virtual DimensionStyle add ( DimensionStyle candidate )
		{
			Enumeration i = dimStylesList.elements();
			while (i.hasMoreElements())
			{
				DimensionStyle entry = (DimensionStyle) i.nextElement();
				if (candidate.isEqualTo(entry, ignoreDimPropBits))
					return entry;
			}
			
			dimStylesList.add(candidate);
			return null;
		}
		
		public virtual Enumeration elements()
		{
			return dimStylesList.elements();
		}
	
		public SList dimStylesList;
		public long ignoreDimPropBits;
	}
	
}// public abstract class EngineeringWorkspaceSponsor : ConversionSponsor
}
