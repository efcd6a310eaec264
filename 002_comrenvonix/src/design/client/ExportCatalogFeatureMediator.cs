/*
 * Lets the user pick one sketch-based feature state from the current design and export it into a
 * new part as a catalog feature. onActivate registers a selection rebroadcaster that passes on
 * only sketches and part states whose operation is a sketch definition, extrude, hole, punch,
 * dimple or tab and whose sketch has no multiple-reference-point primitives. noteChanges then
 * keeps at most one state from that filtered selection. canCommit needs that state, and
 * getExportedSession builds the new part from it, as sheet metal when the state is a punch, dimple
 * or tab. Concurrent feature editing is turned off from onActivate to onDeactivate, and
 * clientContext is set only in that span, so getExportedSession needs an activated mediator.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl.algorithms;
using java.util;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.client;

namespace  com.renvonix.design.client{

	public sealed class ExportCatalogFeatureMediator : DesignMediator{
		private SelectionRebroadcaster rebroadcaster = null;
		/// <summary>
		/// Holds at most one state, rebuilt by noteChanges and emptied on deactivation;
		/// getExportedDesignStates returns this very sequence rather than a copy.
		/// </summary>
		private Sequence exportedDesignStates;
		private com.renvonix.client.ClientContext clientContext = null;
		private com.renvonix.design.IDesignSession exportedSession = null;
		/// <summary>
		/// Passed to insertExportedCatalogFeatureStates; stays null until setBaseCatalogFeatureName
		/// is called.
		/// </summary>
		private string baseCatalogFeatureName;
		[JavaFlags(0)]
		public  ExportCatalogFeatureMediator(DesignContext context):base(context){
			this.exportedDesignStates = new Array();
		}

		/// <summary>
		/// True only when the base mediator allows a commit and a state has been picked.
		/// </summary>
		public override bool canCommit(){
			bool retVal=false;

			if (base.canCommit()){
				if (exportedDesignStates.size() > 0){
					retVal = true;
				}
				else{
					retVal = false;
				}
			}
			else{
				retVal = false;
			}

			return retVal;
		}

		[JavaFlags(4)]
		public override void onActivate(){
			// The selection is read before base.onActivate runs and is replayed into the
			// rebroadcaster below.
			Sequence currentSelection = getContext().getCurrentSelectedElements();
			base.onActivate();

			clientContext = com.renvonix.client.ClientContext.getSingleton();
			// Built and registered once per activation; onDeactivate nulls it, so a later
			// activation registers a fresh one.
			if (rebroadcaster == null){
				rebroadcaster = new AnonymousInnerClass(this,this);
				getContext().addCurrentSelectionObserver(rebroadcaster);
				getContext().setAllowConcurrentFeatureEdit(false);
			}

			Selection initial = new Selection();
			ForwardIterator it = currentSelection.start();
			while (it.hasMoreElements()){
				object o = it.get();
				initial.add(o);
				it.advance();
			}
			// Seeds the rebroadcaster with the selection held before activation.
			rebroadcaster.reset(initial);
		}

		private bool isSupportedOperation(object candidateObject){
			// A sketch is judged by the state of the operation that owns it.
			if (candidateObject is IDesignSketch){
				IDesignSketch sketch = (IDesignSketch)candidateObject;
				candidateObject = sketch.getOperation().getState();
			}

			if (!(candidateObject is IDesignPartState)){
				return false;
			}

			IDesignPartState candidateState = (IDesignPartState)candidateObject;
			IDesignOperation candidateOperation = candidateState.getOperation();
			bool isTransform = false;
			if (candidateOperation is IDefineSketchOperation){
				isTransform = true;
			}else if (candidateOperation is IExtrudeSketchOperation){
				isTransform = true;
			}else if (candidateOperation is IHoleOperation){
				isTransform = true;
			}
                        else if (candidateOperation is com.renvonix.design.SM.IPunchOperation){
                                isTransform = true;
                        }
                        else if (candidateOperation is com.renvonix.design.SM.IDimpleOperation){
                                isTransform = true;
                        }
			else if (candidateOperation is ITabOperation){
				isTransform = true;
			}

			if (!isTransform){
				return false;
			}
			// A sketch definition names its sketch directly; every other accepted operation is
			// read as an IDesignSketchProducer.
			IDesignSketch origSketch = null;
			if (candidateOperation is IDefineSketchOperation){
				origSketch=(((IDefineSketchOperation)candidateOperation).getDefinedSketch());
			}
			else{
				origSketch = ((IDesignSketchProducer)candidateOperation).getSketch();
			}
			// Any display or guide primitive that uses multiple reference points rules the feature
			// out.
			IBlockDefinition blockdef=origSketch.getBlockDefinition();
			Sequence displayPrimitives=blockdef.getDisplayPrimitives();
			Enumeration dPrims=displayPrimitives.elements();
			while (dPrims.hasMoreElements()){
				if (dPrims.nextElement() is IMultipleRefPointUser){
					return false;
				}
			}
			Sequence guidePrimitives=blockdef.getGuidePrimitives();
			Enumeration gPrims=guidePrimitives.elements();
			while (gPrims.hasMoreElements()){
				if (gPrims.nextElement() is IMultipleRefPointUser){
					return false;
				}
			}
			return true;
		}

		private bool isSheetMetalCatalogFeature(){
			bool isSM = false;
                        ForwardIterator exportedDesignStatesIter = exportedDesignStates.start();
                        while (exportedDesignStatesIter.hasMoreElements())
                        {
                                com.renvonix.design.IDesignState candidate = (com.renvonix.design.IDesignState)exportedDesignStatesIter.get();
                                IDesignOperation candidateOperation = candidate.getOperation();
                                if (candidateOperation is com.renvonix.design.SM.IDimpleOperation || (candidateOperation is com.renvonix.design.SM.IPunchOperation || candidateOperation is ITabOperation))
                                {
                                        isSM = true;
                                        break;
                                }

                                exportedDesignStatesIter.advance();
                        }
			
			return isSM;
		}

		[JavaFlags(4)]
		public override void onDeactivate(){
			base.onDeactivate();
			getContext().removeCurrentSelectionObserver(rebroadcaster);
			rebroadcaster = null;
			exportedDesignStates.clear();
			clientContext = null;
			exportedSession = null;
			// Restores the concurrent feature editing that onActivate turned off.
			getContext().setAllowConcurrentFeatureEdit(true);
		}

		public override void noteChanges(object argument){
			// Only a change to this mediator's own rebroadcast selection, while active, rebuilds
			// the exported state; base.noteChanges runs in every case.
			if (isActive() && rebroadcaster.getRebroadcastSelection().Equals(argument)){
			    Sequence discard = rebroadcaster.getRebroadcastSelection().getSelectedElements();

				exportedDesignStates.clear();

				// pushFront reverses the elements, so the loop below walks from the last selected
				// element back: for a selection [A, B, C] the copy is [C, B, A] and C is tested
				// first.
				Array all = new Array();
				ForwardIterator allIter = discard.start();
				while (allIter.hasMoreElements()){
					all.pushFront(allIter.get());
					allIter.advance();
				}

				ForwardIterator localIter = all.start();
				while (localIter.hasMoreElements()){
					object candidate=localIter.get();
						// The first sketch or state met wins and the loop stops, so at most one
						// state is exported; a sketch contributes its operation's state.
						if (candidate is IDesignSketch){
							IDesignSketch s1 = (IDesignSketch)candidate;
							exportedDesignStates.add(s1.getOperation().getState());
							break;
						}else if (candidate is IDesignState){
							exportedDesignStates.add(candidate);
							break;
						}
					localIter.advance();
				}
			}
			base.noteChanges(argument);
		}

		/// <summary>
		/// A new part (sheet metal when a dimple, punch or tab is exported) named partName, holding
		/// the exported states.
		/// </summary>
		public com.renvonix.design.IDesignSession getExportedSession(string partName){
			com.renvonix.design.IDesignSessionFactory factory = clientContext.allocateDesignSessionFactory();
			// The new session is also kept in exportedSession until deactivation.
			exportedSession = factory.newEmptyPartSession(clientContext.getUserContext(), clientContext.getUserProfile(), partName, isSheetMetalCatalogFeature(), null);
			exportedSession.insertExportedCatalogFeatureStates(exportedDesignStates, getContext().getCurrentSession(), baseCatalogFeatureName);
			return exportedSession;
		}

		public Sequence getExportedDesignStates(){
			return this.exportedDesignStates;
		}
		
		public void setBaseCatalogFeatureName(string value){
			this.baseCatalogFeatureName = value;
		}

		[JavaFlags(32),InnerAttribute]
		public class AnonymousInnerClass : SelectionRebroadcaster{
			[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(32770)]
			private ExportCatalogFeatureMediator rx;

			public override object rebroadcastObject(object original){
				object retVal;

				// A supported object clears the context selection and is passed through; anything
				// else is returned as null.
				if (rx.isSupportedOperation(original)){
					rx.getContext().clearSelection();
					retVal = original;
				}
				else{
					retVal = null;
				}

				return retVal;
			}
			public AnonymousInnerClass(ExportCatalogFeatureMediator rx0, Notable dummy0):base(dummy0){
				this.rx=rx0;
				if (rx0==null){com.ms.vjsharp.lang.ObjectImpl.getClass(rx0);
				}
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override object MemberwiseClone(){
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString(){
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}//ExportCatalogFeatureMediator
}
