/*
 * Records one observed event as a type code, the object concerned, an optional parent and an
 * ObservationAdjective qualifier, none of which change afterwards. The constructor is private, so
 * notes come only from the static factories, with one or two per type code. Factories without an
 * adjective parameter use the shared NO_ADJECTIVE. ObservationContext builds notes here and adds
 * them to an ObservationSummary. ToString turns the type code back into a readable label.
 */
namespace com.renvonix.utils
{
	using System;
	
	[Serializable]
	public class ObservationNote
	{
		/// <summary>
		/// Type codes 0 to 11 are stored in type. The factories pass the same numbers, most of them
		/// as literals, so a new code needs a matching factory and a matching case in ToString.
		/// </summary>
		public const int ADD = 0;
		public const int MODIFY = 1;
		public const int REMOVE = 2;
		public const int SELECT = 3;
		public const int START_CHANGE = 4;
		public const int STOP_CHANGE = 5;
		public const int LOADING_COMPLETE = 6;
		public const int INSERTSURFACE_START_UPDATE = 7;
		public const int INSERTSURFACE_STOP_UPDATE = 8;
		public const int INFO = 9;
		public const int PART_LOADED = 10;
		public const int SAVE = 11;
		
		/// <summary>
		/// Creates the shared NO_ADJECTIVE once, when the type is first used. It is built by the
		/// default constructor, so it takes the next ObservationAdjective ID, and adjectives
		/// compare by ID.
		/// </summary>
		static ObservationNote()
		{
			NO_ADJECTIVE = new ObservationAdjective();
		}
		public static readonly ObservationAdjective NO_ADJECTIVE;
		/// <summary>
		/// type and adjective are public and readonly. object and parent are reachable only through
		/// getObject and getParent.
		/// </summary>
		public readonly int type;
		public readonly ObservationAdjective adjective;
		private System.Object @object;
		private System.Object parent;
		
		/// <summary>
		/// Notes are made only by the factories, which choose the type code. Nothing checks that
		/// type is one of the constants, and no field is reassigned after construction.
		/// </summary>
		private ObservationNote(int type, System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			this.type = type;
			this.@object = @object;
			this.parent = parent;
			this.adjective = adjective;
		}
		
		/// <summary>
		/// ADD (0) with NO_ADJECTIVE.
		/// </summary>
		public static ObservationNote newAddNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(0, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		/// <summary>
		/// Same as the two-argument form, but the caller chooses the adjective.
		/// </summary>
		public static ObservationNote newAddNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(0, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		/// <summary>
		/// MODIFY (1) with NO_ADJECTIVE; the overload below takes an adjective.
		/// </summary>
		public static ObservationNote newModifyNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(1, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
            return note;
		}
		public static ObservationNote newModifyNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(1, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		/// <summary>
		/// REMOVE (2) with NO_ADJECTIVE; the overload below takes an adjective.
		/// </summary>
		public static ObservationNote newRemoveNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(2, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		public static ObservationNote newRemoveNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(2, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		
		/// <summary>
		/// SELECT (3) notes always have a null parent.
		/// </summary>
		public static ObservationNote newSelectNote(System.Object @object)
		{
            ObservationNote created = new ObservationNote(3, @object, null, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		public static ObservationNote newSelectNote(System.Object @object, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(3, @object, null, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		
		/// <summary>
		/// START_CHANGE (4) and STOP_CHANGE (5) always carry NO_ADJECTIVE.
		/// </summary>
		public static ObservationNote startChangeNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(4, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		public static ObservationNote stopChangeNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(5, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		/// <summary>
		/// LOADING_COMPLETE (6) has only this full form. ObservationContext's shorter overloads
		/// pass a null parent or NO_ADJECTIVE.
		/// </summary>
		public static ObservationNote loadingCompleteNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(6, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		
		/// <summary>
		/// PART_LOADED (10) is passed by its named constant rather than as a literal.
		/// </summary>
		public static ObservationNote partLoadedNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(PART_LOADED, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}
		
		/// <summary>
		/// The insert-surface update markers, codes 7 and 8, always carry NO_ADJECTIVE.
		/// </summary>
		public static ObservationNote startInsertSurfaceUpdateNote(System.Object @object, System.Object parent)
		{
			ObservationNote created = new ObservationNote(7, @object, parent, NO_ADJECTIVE);
			ObservationNote note = created;
			created = null;
		    return note;
		}
		public static ObservationNote stopInsertSurfaceUpdateNote(System.Object @object, System.Object parent)
		{
            ObservationNote created = new ObservationNote(8, @object, parent, NO_ADJECTIVE);
            ObservationNote note = created;
            created = null;
		    return note;
		}

		/// <summary>
		/// INFO (9) with the given adjective.
		/// </summary>
		public static ObservationNote newInfoNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
            ObservationNote created = new ObservationNote(9, @object, parent, adjective);
            ObservationNote note = created;
            created = null;
		    return note;
		}

		/// <summary>
		/// SAVE (11) with the given adjective.
		/// </summary>
		public static ObservationNote newSaveNote(System.Object @object, System.Object parent, ObservationAdjective adjective)
		{
			ObservationNote created = new ObservationNote(SAVE, @object, parent, adjective);
			ObservationNote note = created;
			created = null;
		    return note;
		}

		public virtual System.Object getObject()
		{
			System.Object temp_Object = @object;
			System.Object tempObject2 = temp_Object;
			temp_Object = null;
			return tempObject2;
		}
		
		public virtual System.Object getParent()
		{
			System.Object temp_Object = parent;
			System.Object tempObject2 = temp_Object;
			temp_Object = null;
			return tempObject2;
		}
		
		/// <summary>
		/// Codes outside 0 to 11 keep the "[Undefined]" label. A MODIFY note prints "Observation
		/// Note: Type: MODIFY Object: X Parent: P", where X and P are the string forms of the
		/// object and parent. The adjective is not printed.
		/// </summary>
		public  override System.String ToString()
		{
			System.String typeStr = "[Undefined]";
			switch (type)
			{
				case 0: typeStr = "ADD";
					break;

				case 1: typeStr = "MODIFY";
					break;

				case 2: typeStr = "REMOVE";
					break;

				case 3: typeStr = "SELECT";
					break;

				case 4: typeStr = "START CHANGE";
					break;

				case 5: typeStr = "STOP CHANGE";
					break;
				
				case 6: typeStr = "LOADING COMPLETE";
					break;
				
				case 7: typeStr = "INSERTSURFACE START UPDATE";
					break;
				
				case 8: typeStr = "INSERTSURFACE STOP UPDATE";
					break;
				
				case 9: typeStr = "INFO";
					break;
				
				case 10: typeStr = "PART LOADED";
					break;

				case 11: typeStr = "SAVE";
					break;
			}
			return new java.lang.StringBuffer().append("Observation Note: ").append("Type: ").append(typeStr).append(" Object: ").append(@object).append(" Parent: ").append(parent).ToString();
		}
	}
}
