/*
 * Drives creation and editing of an external cosmetic thread on one or more edges of the current
 * part. A selection rebroadcaster passes on only edges whose geometry matches the first accepted
 * thread edge. It also passes edges that the operation being edited already targets but that no
 * longer fit, and records those as incompatible. The first edge fixes majorDiameter and whether a
 * chamfer may be added, and for an already chamfered edge it also fixes the chamfered diameter and
 * setback; later edges must match these within 1e-06. The minor diameter and thread length come
 * from the edited operation or from the last used display values. canCommit needs a target, a
 * positive minor diameter below the major one, a positive thread length and no incompatible edges.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.lang;
using com.fenvovio.jgl.algorithms;
using java.util;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.renvonix.design;
using com.renvonix.client;

namespace com.renvonix.design.client{
	public partial class ExternalCosmeticThreadMediator : TopologyMediator{
		/// <summary>
		/// Defaults in display units: they seed lastMinorDiameter and lastThreadLength, which
		/// onSetParameters converts to model units.
		/// </summary>
		public static double DEFAULT_MINOR_DIAMETER = 0.1;
		public static double DEFAULT_THREAD_LENGTH = 1.0;
		[JavaFlags(4)]
		public com.renvonix.parametrics.IDoubleParameter minorDiameter;
		[JavaFlags(4)]
		public com.renvonix.parametrics.IDoubleParameter threadLength;
		[JavaFlags(4)]
		public bool createChamfer;
		[JavaFlags(4)]
		public bool allowChamfer;
		/// <summary>
		/// Stays -1 until arrangeExistingTargetEdges reads a first edge; while it is -1,
		/// isMinorDiameterValid fails for any positive minor diameter.
		/// </summary>
		[JavaFlags(4)]
		public double majorDiameter;
		/// <summary>
		/// Start ray (element 1 of the edge data) of each target edge that matched the reference
		/// geometry; while empty, no reference is set and isValideEdgeGeometryData accepts any
		/// edge.
		/// </summary>
		[JavaFlags(4)]
		public Array startRays;
		[JavaFlags(4)]
		public double chamferedDiameter;
		[JavaFlags(4)]
		public double chamferSetback;
		[JavaFlags(4)]
		public string calloutString;
		[JavaFlags(4)]
		public int chamferType;
		/// <summary>
		/// Display-unit values saved by onResetParameters and used by onSetParameters when no
		/// operation supplies the parameter.
		/// </summary>
		[JavaFlags(4)]
		public double lastMinorDiameter;
		[JavaFlags(4)]
		public double lastThreadLength;
		[JavaFlags(4)]
		public bool areParametersInitialized;
		/// <summary>
		/// Topology instances of the edited operation's targets, filled by updateCurrentOperation.
		/// </summary>
		private	Array existingOperationTargetEdges;
		/// <summary>
		/// Edges of the edited operation that fail the candidate or geometry check; while any are
		/// listed, canCommit is false.
		/// </summary>
		private	Array incompatibleTargetEdges;
		private SelectionRebroadcaster rebroadcaster;

		[JavaFlags(0)]
		public  ExternalCosmeticThreadMediator(DesignContext context):base(context,Class.FromType(typeof(com.renvonix.design.IExternalCosmeticThreadOperation))){
			createChamfer = false;
			allowChamfer = true;
			majorDiameter =  -1d;
			startRays = new Array();
			chamferedDiameter =  -1d;
			chamferSetback =  -1d;
			calloutString = "";
			chamferType=ChamferMediator.CHAMFER_TYPE_EQUAL_DISTANCE;
			lastMinorDiameter =  DEFAULT_MINOR_DIAMETER;
			lastThreadLength =  DEFAULT_THREAD_LENGTH;
			existingOperationTargetEdges =  new Array();
			incompatibleTargetEdges =  new Array();
			// One rebroadcaster lives as long as the mediator and is registered and unregistered
			// on each activation.
			rebroadcaster= new AnonymousInnerClass(this,this);
		}

		[JavaFlags(4)]
		public override ITopologyOperation newOperation(){
			return this.getFactory().newExternalCosmeticThreadOperation(this.getAssumedTopology(),(com.renvonix.parametrics.IDoubleParameter)this.minorDiameter,(com.renvonix.parametrics.IDoubleParameter)this.threadLength,(bool)this.createChamfer,this.calloutString);
		}

		[JavaFlags(4)]
		public override void updateCurrentOperation(){
			ExternalCosmeticThreadMediator self=this;
			IExternalCosmeticThreadOperation operation = (IExternalCosmeticThreadOperation)self.getCurrentOperation();
			Sequence targetTopologys = operation.getTargets();
			com.fenvovio.jgl.Container dummyCollection = self.getTopologyInstances(targetTopologys);
			// The reference geometry and startRays are derived from the operation's targets before
			// those targets are reselected.
			Copying.copy(dummyCollection,(com.fenvovio.jgl.Container) this.existingOperationTargetEdges);
			self.arrangeExistingTargetEdges();
			self.selectTargetTopology(targetTopologys);
			this.createChamfer = operation.getCreateChamfer();
			this.calloutString = operation.getCalloutString();
		}

		public override bool canCommit(){
			return	base.canCommit()	&&	this.isTopologyValid()	&&	this.isMinorDiameterValid()	&&	this.isThreadLengthValid()	&&	this.incompatibleTargetEdges.isEmpty();
		}

		public virtual bool isMinorDiameterValid(){
			// Called for its side effect: setParameters makes sure the parameter exists before it
			// is read.
			this.getMinorDiameter();
			// Example: with majorDiameter 0.5, a minor diameter of 0.42 passes but 0.5 or more
			// fails.
			return	this.minorDiameter != null	&&	this.minorDiameter.isValid()	&&	BoundsChecker.checkDistancePositiveNonZero(this.minorDiameter.getDouble())	&&	(this.minorDiameter.getDouble().doubleValue() < this.majorDiameter);
		}

		public virtual bool isThreadLengthValid(){
			this.getThreadLength();
			return	this.threadLength != null	&&	this.threadLength.isValid()	&&	BoundsChecker.checkDistancePositiveNonZero(this.threadLength.getDouble());
		}

		public override bool isTopologyValid(){
			Sequence tObjects = this.getTopologyObjects();
			return	!tObjects.isEmpty();
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getMinorDiameter(){
			this.setParameters();
			return	this.minorDiameter;
		}

		public virtual Sequence getStartRays(){
			return	this.startRays;
		}

		public virtual com.renvonix.parametrics.IDoubleParameter getThreadLength(){
			this.setParameters();
			return	this.threadLength;
		}

		public virtual void setMinorDiameter(object targetMinorDiamter){
			this.setParameters();
			this.modifyParameterValue(this.minorDiameter,targetMinorDiamter);
		}

		public virtual void setThreadLength(object targetThreadLength){
			this.setParameters();
			this.modifyParameterValue(this.threadLength,targetThreadLength);
		}

		public virtual bool getCreateChamfer(){
			return	this.createChamfer;
		}

		public virtual bool getAllowChamfer(){
			return	this.allowChamfer;
		}

		public virtual double getMajorDiameter(){
			return	this.majorDiameter;
		}

		public virtual void setCreateChamfer(bool targetVal){
			this.createChamfer = targetVal;
			// Always notes a change, even when the value is the same.
			this.noteChanges();
		}

		private bool isValideEdgeGeometryData(Sequence edgeGeometryData){
			// The data holds a value that doubled gives the diameter and the start ray, plus the
			// chamfered diameter and setback when the edge is already chamfered, four values in
			// all.
			if (startRays.size() == 0){
				return true;
			}
			else{
				// An unchamfered reference admits only two-value edges and a chamfered reference
				// only longer ones, so chamfered and plain edges never mix.
				if (this.allowChamfer && (edgeGeometryData.size() > 2)){
					return false;
				}
				else if (!this.allowChamfer && (edgeGeometryData.size() == 2)){
					return false;
				}
				else{
					Enumeration dataElements = edgeGeometryData.elements();
					double diameter = ((Double)dataElements.nextElement()).doubleValue() * 2;
					// Example: with majorDiameter 0.5, an edge whose first value is 0.2500004
					// gives 0.5000008, within 1e-06, and passes.
					if (Math.abs(diameter - this.majorDiameter) > 1e-06){
						return false;
					}
					// The start ray is skipped here; only arrangeExistingTargetEdges stores it.
					object nextRay = dataElements.nextElement();
					if (!this.allowChamfer){
						double chamferedDiameter = ((Double)dataElements.nextElement()).doubleValue();
						double chamferSetback = ((Double)dataElements.nextElement()).doubleValue();
						if (Math.abs(chamferedDiameter - this.chamferedDiameter) > 1e-06){
							return false;
						}
						else if (Math.abs(chamferSetback - this.chamferSetback) > 1e-06){
							return false;
						}
					}
					return true;
				}
			}
		}

		/// <summary>
		/// The first target edge that can take a thread fixes the geometry the others must match
		/// (see isValideEdgeGeometryData): its diameter and, for a chamfered edge, the chamfered
		/// diameter and setback; a chamfer can be added only to an edge that has none. The start
		/// ray of each matching edge is kept.
		/// </summary>
		private void arrangeExistingTargetEdges(){
			this.startRays.clear();
			for (int i = 0; i < this.existingOperationTargetEdges.size(); i++){
				Array edgeGeometryData = new Array();
				// Edges that are not thread candidates are left out of startRays.
				if (((EdgeInstance)this.existingOperationTargetEdges.at(i)).getEdge().isExternalCosmeticThreadCandidate(edgeGeometryData, true)){
					if (this.startRays.size() == 0){
						this.majorDiameter = ((Double)edgeGeometryData.at(0)).doubleValue() * 2;
						// Two values mean the first edge has no chamfer, so a chamfer may be
						// added; with four values its chamfered diameter and setback become the
						// reference.
						this.allowChamfer = edgeGeometryData.size() == 2;
						if (!this.allowChamfer){
							this.chamferedDiameter = ((Double)edgeGeometryData.at(2)).doubleValue();
							this.chamferSetback = ((Double)edgeGeometryData.at(3)).doubleValue();
						}
					}
					else if (!this.isValideEdgeGeometryData(edgeGeometryData)){
						continue;
					}
					this.startRays.add(edgeGeometryData.at(1));
				}
			}
		}

		[JavaFlags(4)]
		public override void onResetParameters(){
			base.onResetParameters();
			// Current values are saved in display units before the parameters are dropped, so
			// onSetParameters can rebuild them.
			this.lastMinorDiameter = this.modelToDisplayDistanceUnits(this.minorDiameter.getDoubleValue());
			this.lastThreadLength = this.modelToDisplayDistanceUnits(this.threadLength.getDoubleValue());
			this.minorDiameter = null;
			this.threadLength = null;
		}

		[JavaFlags(4)]
		public override void onSetParameters(){
			base.onSetParameters();
			IExternalCosmeticThreadOperation operation = (IExternalCosmeticThreadOperation)this.getCurrentOperation();
			this.minorDiameter = null;
			this.threadLength = null;
			// Editing an operation reuses its own parameters; otherwise, or if it yields null, new
			// ones are made from the last values.
			if (operation != null){
				this.minorDiameter = operation.getMinorDiameter();
				this.threadLength = operation.getThreadLength();
			}
			if (this.minorDiameter == null){
				this.minorDiameter = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastMinorDiameter));
			}
			if (this.threadLength == null){
				this.threadLength = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastThreadLength));
			}
		}

		public virtual void setCalloutText(string targetCalloutText){
			// Compared as object references, so an equal string held in a different object still
			// notes a change.
			if (calloutString != (object)targetCalloutText){
				this.calloutString = targetCalloutText;
				this.noteChanges();
			}
		}

		public virtual string getCalloutString(){
			return	calloutString;
		}

		[JavaFlags(4)]
		public override void onActivate(){
			base.onActivate();
			getContext().addCurrentSelectionObserver(this.rebroadcaster);
		}

		[JavaFlags(4)]
		public override void onDeactivate(){
			// Unregisters first, then resets the geometry to the -1 sentinels and empty lists, so
			// a later activation starts with no reference edge; base.onDeactivate runs last.
			getContext().removeCurrentSelectionObserver(this.rebroadcaster);
			this.rebroadcaster.getRebroadcastSelection().clear();
			this.majorDiameter =  -1d;
			this.chamferedDiameter =  -1d;
			this.chamferSetback =  -1d;
			this.startRays.clear();
			this.existingOperationTargetEdges.clear();
			this.incompatibleTargetEdges.clear();
			base.onDeactivate();
		}

		[JavaFlags(4)]
		public override SelectionRebroadcaster getRebroadcaster(){
			return this.rebroadcaster;
		}

		public virtual Sequence getIncompatibleTargetEdges(){
			return this.incompatibleTargetEdges;
		}

		[InnerAttribute, JavaFlags(32)]
		public class AnonymousInnerClass : SelectionRebroadcaster{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private ExternalCosmeticThreadMediator ry;
			public override object rebroadcastObject(object candidate){
				if (candidate is EdgeInstance){
					EdgeInstance tCandidate = (EdgeInstance)candidate;
					PartInstance tPart = tCandidate.getPart();
					// Only edges of the current part with no surface are considered; any other
					// object returns null.
					if (tPart != null && tPart.isCurrent() &&	((TopologyInstance)candidate).getSurface() == null){
						Array edgeGeometryData = new Array();
						if (tCandidate.getEdge().isExternalCosmeticThreadCandidate(edgeGeometryData, true)){
							// A matching candidate passes. A non-matching edge passes only if the
							// edited operation already targets it, and is then recorded as
							// incompatible, which blocks canCommit.
							if (this.ry.isValideEdgeGeometryData(edgeGeometryData)){
								return candidate;
							}
							else if (this.ry.existingOperationTargetEdges.contains(candidate)){
								this.ry.incompatibleTargetEdges.pushBack(candidate);
								return candidate;
							}
						}
						else if (this.ry.existingOperationTargetEdges.contains(candidate)){
							this.ry.incompatibleTargetEdges.pushBack(candidate);
							return candidate;
						}
					}
				}
				return null;
			}

			public AnonymousInnerClass(ExternalCosmeticThreadMediator ry0, Notable dummy0):base(dummy0){
				this.ry=ry0;
				if (ry0==null){com.ms.vjsharp.lang.ObjectImpl.getClass(ry0);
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
	}
}
