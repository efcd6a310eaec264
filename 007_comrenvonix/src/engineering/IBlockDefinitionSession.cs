/*
 * Declares the editing session for one block definition. It adds constraints and auto dimensions,
 * queries constraints and related primitives, creates reference points and axes, makes primitives
 * for remote source objects, builds serialized workspaces, and ends with commit or cancel. By
 * extending IBlockDefinitionSessionReplicated it also carries every geometry-editing call declared
 * there, together with the edit, change, observable and dimension-modifying interfaces it lists.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.fenvovio.jgl;
using com.renvonix.net;
using com.renvonix.utils;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;

namespace com.renvonix.engineering
{
	public interface IBlockDefinitionSession : IStandardEditHandler,IStandardChangeHandler ,IRemoteObservable  ,IBlockDefinitionSessionReplicated ,IModifyDimensionSession
	{

		// static fields to simplify method arguments
		// constraint result status
		const int CONSTRAINT_POSSIBLE = 1;
		/// <summary>
		/// With CONSTRAINT_POSSIBLE, these seven codes are the powers of two from 1 to 64. Each one
		/// occupies its own bit, so several can be OR-ed into one int and tested with a mask.
		/// </summary>
		const int CONSTRAINT_ALREADY_EXISTS = 2;
		const int CONSTRAINT_NOT_POSSIBLE = 4;
		const int CONSTRAINT_UNKNOWN = 8;
		const int CONSTRAINT_FAILED = 16;
		const int CONSTRAINT_SUCCESS = 32;
		const int CONSTRAINT_OVERDEFINED = 64;
		
		// status codes for DCM and dimensional engineering failures
		const int SUCCESS = 0;
		/// <summary>
		/// These codes count up from 0 and are not bit values. DCM_FAILURE | DESIGN_FAILURE gives
		/// 3, which is not one of the three, so each status names a single outcome.
		/// </summary>
		const int DCM_FAILURE = 1;
		const int DESIGN_FAILURE = 2;
		
		// codes for the various conversions from regular lines to reference lines and back
		const int CONVERT_REGULAR_FIGURES = 3;
		/// <summary>
		/// These two reuse the values 3 and 4, and 4 also equals CONSTRAINT_NOT_POSSIBLE, so an int
		/// holding one of these codes has to be read in the context of the call that received it.
		/// </summary>
		const int CONVERT_REFERENCE_FIGURES = 4;

		// ObservationAdjectives
		static readonly ObservationAdjective FIX_GEOMETRY = new ObservationAdjective("fix geometry");
		/// <summary>
		/// Each adjective is static readonly, so a single instance built from its label string is
		/// shared by all implementers and callers. UPDATE_REFERENCE_NODES takes an upper-case
		/// label, unlike the other three.
		/// </summary>
		static readonly ObservationAdjective UNFIX_GEOMETRY = new ObservationAdjective("unfix geometry");
		static readonly ObservationAdjective EDIT_TAG_INSTANCE = new ObservationAdjective("edit tag instance");
		static readonly ObservationAdjective UPDATE_REFERENCE_NODES	= new ObservationAdjective("UPDATE_REFERENCE_NODES");
		
		void addAutoDimensions(Sequence items, MeasurementFormat distanceFormat, 
		    MeasurementFormat angularFormat, MeasurementFormat radialFormat, MeasurementFormat diametricFormat);
		
		/// <summary>
		/// Returns an int, where the legacy addBlockRelations returns bool; helpPoints and
		/// fixHelpParam match the longer addBlockRelations overload.
		/// </summary>
		int addConstraint(int type, Sequence items, Sequence helpPoints, bool fixHelpParam, bool checkFirst);
		
		bool canAutosave();
		
		bool canConstrainAngle(IReferenceAxisUV refStart, IReferenceAxisUV refEnd);
		
		bool canConstrainDistance(IReferenceFigureUV refStart, IReferenceFigureUV refEnd, VectorUV direction);
		
		bool canConstrainRadius(IReferenceCircleUV refCircle);
		
		void cancel();
		
		bool checkBlockRelations(int type, Sequence items);
		
		bool checkBlockRelations(int type, Sequence items, Sequence helpPoints);
		
		void commit();
		
		void commit(bool keepEmptySketch);
		
		void evaluateMinimumDefinition();
		
		/// <summary>
		/// The caller supplies both HashSets, one collecting related primitives and one holding
		/// reference figures already checked, so both sets can be carried across calls.
		/// findPrimitivesRelatedTo returns a Sequence instead.
		/// </summary>
		void findAllPrimitivesRelatedTo(IReferenceFigureUV referenceFigure, HashSet allRelatedPrimitives, HashSet referenceFiguresChecked);
		
		Sequence findConstraints(IReferenceFigureUV figureA);
		
		Sequence findConstraints(IReferenceFigureUV refA, IReferenceFigureUV refB);
		
		Sequence findExternalConstraints(IPrimitive primitive);
		
		Sequence findExternalConstraints(IReferenceFigureUV figure);
		
		IBlockPrimitive findNodePrimitive(IReferencePointUV refPoint);
		
		IBlockPrimitive findPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper);
		 
		Sequence findPrimitivesRelatedTo(IReferenceFigureUV referenceFigure);
		
		IDecoratorPrimitive getConstrainedDecoratorPrimitive(IDecoratorPrimitive primitive, PointUV pickedPoint);
		
		Sequence getConstraints();
		
		int getConstraintBalance();
		
		IBlockDefinition getDefinition();
		
		int getGeometryStatus();
		
		string getGeometryStatus(IReferenceFigureUV figure);
		
		double getModelUnitConversionFactor();
		
		int getModelUnitsIndex();
		
		IEngineeringSession getParameterSession();
		
		IEngineeringSession getParameterSession(IBlockDimension dimension);
			
		IReferencePointUV getReferencePoint(PointUV point);
		
		Sequence getReferencePoints();
		
		Sequence getNodeReferencePoints();
		
		IReferenceAxisUV getSystemHorizontalReferenceAxis();
		
		IReferenceAxisUV getSystemVerticalReferenceAxis();
		
		TransformXYZ getTransform();
		
		IBlockWorkspace getWorkspace();
		
		bool hasDisplayPrimitiveChanged(int index);
		
		bool hasEqualSizeConstraint(IBlockPrimitive blockPrimitive);
		
		bool hasMidPointConstraint(IBlockPrimitive blockPrimitive);

		IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper);
		
		IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, IRemote sourceView,
		    com.renvonix.utils.Guid sourceMemberGuid, bool display, bool rememberAssociation, bool isHelper);
		
		IReferenceAxisUV newReferenceAxis(PointUV start, PointUV end);
		
		IReferenceAxisUV newReferenceAxis(AxisUV axis);
		
		IReferencePointUV newReferencePoint(PointUV point);
		
		ISerializedWorkspace newSerializedWorkspace();
		
		ISerializedWorkspace newSerializedWorkspaceForPrimitives(Container primitives,
			Container definitions, PointUV snapPoint);

		void setShowDOFCallouts(bool showDOFCallouts);
		
		void setShowDOFColor(bool showDOFColor);
	}
}
