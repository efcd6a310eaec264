/*
 * Represents one step of an exploded view for automation clients. Apart from the object type, the
 * serial number and the text, every query hands this wrapper, plus an occurrence where one is
 * needed, to the session. The session then resolves the step's name, description, owning view,
 * occurrences, segment transformations and segment counts. The instance itself stores only the
 * session and the adapted source object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace com.renvonix.automation
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), com.ms.vjsharp.cor.JavaInterfaces("4;com/ms/com/IUnknown;com/renvonix/utils/IAdapter;ValreVo/IADExplodedViewStep;com/ms/vjsharp/com/ICOMAccessable;")]
	public class RenvonixExplodedViewStep : com.ms.com.IUnknown, com.renvonix.utils.IAdapter, ValreVo.IADExplodedViewStep, com.ms.vjsharp.com.ICOMAccessable
	{
		// references for this object
		private RenvonixAssemblySession session;
		/// <summary>
		/// The step object being adapted; getSource returns it as given.
		/// </summary>
		private object source;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object _ncw_obj;

		//
		// special constructor
		//

		public RenvonixExplodedViewStep(RenvonixAssemblySession session, object source)
		{
			this.session = session;
			this.source = source;
		}

        public virtual ValreVo.ADObjectType get_Type()
        {
            return ValreVo.ADObjectType.AD_OBJECT_EXPLODED_VIEW_STEP;
        }

		public virtual string get_Name()
		{
			return session.getExplodedStepName(this);
		}

		public virtual ValreVo.IADExplodedView get_ExplodedView()
		{
			return session.getExplodedViewForStep(this);
		}

		public virtual int get_SerialNumber()
		{
			// No serial number is computed here, so every step reports -1.
			return -1;
		}

		public virtual ValreVo.IADOccurrences get_Occurrences()
		{
			return session.getOccurrencesForStep(this);
		}

		/// <summary>
		/// Returns the transformations for one occurrence in this step, as a collector built by the
		/// session; SegmentCount asks the session separately for the count.
		/// </summary>
		public virtual ValreVo.IObjectCollector SegmentTransformations(ValreVo.IADOccurrence occurrence)
		{
			return session.getTransformationsInStep(this, occurrence);
		}

		//segmentCount
		public virtual int SegmentCount(ValreVo.IADOccurrence occurrence)
		{
			return session.getSegmentCountForStep(this, occurrence);
		}

		public virtual string get_Description()
		{
			return session.getExplodedStepDescription(this);
		}

		public virtual ValreVo.IADTransformation InitialTransform(ValreVo.IADOccurrence pOccurrence)
		{
			// A null occurrence returns null without asking the session, whereas
			// SegmentTransformations and SegmentCount pass their occurrence straight through.
			if (pOccurrence == null)
			{
				return null;
			}
			else
			{
				return session.getInitialPositionTransform(this, pOccurrence);
			}
		}

		public virtual System.Object getSource()
		{
			return source;
		}

		public virtual System.String getText()
		{
			return null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getNETCallableWrapper()
		{
			// Built on the first request and kept in _ncw_obj for later calls.
			if (_ncw_obj == null) _ncw_obj = new RenvonixExplodedViewStep_NCW(this);
			return _ncw_obj;
		}
		string ValreVo.IADExplodedViewStep.Description { get { return get_Description(); } }
		ValreVo.IADExplodedView ValreVo.IADExplodedViewStep.ExplodedView { get { return get_ExplodedView(); } }
		string ValreVo.IADExplodedViewStep.Name { get { return get_Name(); } }
		ValreVo.IADOccurrences ValreVo.IADExplodedViewStep.Occurrences { get { return get_Occurrences(); } }
		int ValreVo.IADExplodedViewStep.SerialNumber { get { return get_SerialNumber(); } }
		ValreVo.ADObjectType ValreVo.IADExplodedViewStep.Type { get { return get_Type(); } }
	} // class RenvonixExplodedViewStep 
} // namespace com.renvonix.automation
