/*
 * Declares the COM-visible dual interface for the feature collection of a part. Callers can count,
 * index and enumerate the features, read or set the current one, and create features: extrusions,
 * revolutions and sweeps as boss or cutout, edge and vertex chamfers, constant and variable
 * fillets, offset faces, scale, draft, shell and ten hole variants. Each member carries a fixed
 * DispId, so late-bound clients reach it through IDispatch by number, while early-bound clients
 * use the vtable built in declaration order. Dimensions typed object travel as VARIANTs, geometry
 * references travel as an occurrence plus an IDispatch object, and CreateTappedThreadInfo builds
 * the IADTappedThreadInfo that every hole method takes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace ValreVo {

	#region Interfaces

	/// <summary>
	/// IADPartFeatures interface
	/// </summary>
	[Description("IADPartFeatures interface")]
	[Guid("D8F13F3A-2EE3-4856-92A5-6834CCA559F1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	public interface IADPartFeatures
	{
		#region Methods:

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM, which late-bound clients such as VBScript For
		/// Each look up to iterate a collection; changing it stops that iteration, and no other
		/// member may reuse it.
		/// </summary>
		[Description("Returns an enumerator for the collection")]
		[DispId(-4)]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Target geometry comes as three values taken together: an occurrence, an IDispatch object
		/// and a plain double offset. Depth and draftAngle are VARIANTs. name has
		/// DefaultParameterValue but not Optional, so C# callers must still pass it, while
		/// depthParameterName and angleParameterName may be omitted and default to empty.
		/// </summary>
		[Description("Adds an extruded boss feature. 'To Geometry' specifies any face in assembly context. 'Along Edge' specifies any edge in assembly context. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(5)]
		IADExtrusionFeature AddExtrudedBoss(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] ADPartFeatureEndCondition endCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In] ADDirectionType direction,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence pDirectionOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object pDirectionObject,
		[In] bool isDirectionReversed,
		[In] object draftAngle,
		[In] bool IsOutwardDraft,
		[In, DefaultParameterValue("")] string name,
		[In] string depthParameterName = "",
		[In] string angleParameterName = "");


		/// <summary>
		/// The parameter list matches AddExtrudedBoss position for position, and only the DispId
		/// and the kind of feature differ, so a change to one signature should be made to both.
		/// </summary>
		[Description("Adds an extruded cutout feature. 'To Geometry' specifies any face in assembly context. 'Along Edge' specifies any edge in assembly context. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(6)]
		IADExtrusionFeature AddExtrudedCutout(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] ADPartFeatureEndCondition endCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In] ADDirectionType direction,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence pDirectionOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object pDirectionObject,
		[In] bool isDirectionReversed,
		[In] object draftAngle,
		[In] bool IsOutwardDraft,
		[In, DefaultParameterValue("")] string name,
		[In] string depthParameterName = "",
		[In] string angleParameterName = "");

		
		/// <summary>
		/// The axis is given as an occurrence plus an IDispatch object, and the angle as a VARIANT;
		/// unlike the extrusions, there is no parameter-name argument for the angle.
		/// </summary>
		[Description("Creates a revolved boss feature using the input sketch that is revolved around a design axis or a linear edge. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(7)]
		IADRevolutionFeature AddRevolvedBoss(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence axisOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object axisObject,
		[In] object revolveAngle,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// Mirrors AddRevolvedBoss argument for argument under DispId 8; keep the two in step.
		/// </summary>
		[Description("Creates a revolved cutout feature using the input sketch that is revolved around a design axis or a linear edge. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(8)]
		IADRevolutionFeature AddRevolvedCutout(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence axisOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object axisObject,
		[In] object revolveAngle,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// pPathSketch is typed IObjectCollector, not IADSketch, so the path is handed over as a
		/// collection while the profile is a single sketch. There are no direction arguments,
		/// unlike the extrusions.
		/// </summary>
		[Description("Creates a sweep boss feature using the given profile and path sketches. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(9)]
		IADSweepFeature AddSweptBoss(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pProfileSketch,
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector pPathSketch,
		[In] bool IsRigid,
		[In] ADPartFeatureEndCondition endCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In] object draftAngle,
		[In] bool IsOutwardDraft,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// Mirrors AddSweptBoss under DispId 10. DispId 11 belongs to the CurrentState property, so
		/// method and property ids interleave, and a new member needs an id not used anywhere in
		/// the interface.
		/// </summary>
		[Description("Creates a sweep cut feature using the given profile and path sketches. If created feature has error, Error is thrown and feature still remains in features list")]
		[DispId(10)]
		IADSweepFeature AddSweptCutout(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pProfileSketch,
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector pPathSketch,
		[In] bool IsRigid,
		[In] ADPartFeatureEndCondition endCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In] object draftAngle,
		[In] bool IsOutwardDraft,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// chamferType comes with two distances and an angle, all VARIANTs, each paired with its
		/// own parameter-name string. All four strings carry DefaultParameterValue without
		/// Optional, so C# callers supply every one.
		/// </summary>
		[Description("Creates an EdgeChamfer Feature by chamfering the given Edges and Faces")]
		[DispId(12)]
		IADChamferFeature AddEdgeChamferFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector colEdgesAndFaces,
		[In] ADEdgeChamferType chamferType,
		[In] object chamferDistance1,
		[In] object chamferDistance2,
		[In] object chamferAngle,
		[In] bool tangentPropagate,
		[In, DefaultParameterValue("")] string dist1ParameterName,
		[In, DefaultParameterValue("")] string dist2ParameterName,
		[In, DefaultParameterValue("")] string chamferAngleParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// The three dist parameter names are marked Optional as well as defaulted, but name after
		/// them is not, so a C# caller still reaches name positionally.
		/// </summary>
		[Description("Creates a Vertex Chamfer feature")]
		[DispId(13)]
		IADVertexChamferFeature AddVertexChamferFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector colVertices,
		[In] object distance1,
		[In] object distance2,
		[In] object distance3,
		[In, Optional, DefaultParameterValue("")] string dist1ParameterName,
		[In, Optional, DefaultParameterValue("")] string dist2ParameterName,
		[In, Optional, DefaultParameterValue("")] string dist3ParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// One radius VARIANT serves the whole collection, and strConstRadParameterName pairs with
		/// it.
		/// </summary>
		[Description("Creates fillet feature on given Edges and/or Faces with the given constant radius")]
		[DispId(14)]
		IADFilletFeature AddConstantRadiusFilletFeature(
		[In,MarshalAs(UnmanagedType.Interface)] IObjectCollector colEdgesAndFaces,
		[In] object vConstantRadius,
		[In] bool bTangentPropagate,
		[In, DefaultParameterValue("")]string strConstRadParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// Start and end radii go by reference as SAFEARRAYs of VARIANT. Because they are ref
		/// System.Array, a C# caller must hold each one in a variable, for example object[], rather
		/// than pass a literal.
		/// </summary>
		[Description("Creates fillet feature on given Edges and/or Faces with the given variable radius. Note that no. of Start/End Radii should match the number of Edges and Faces in the given colEdgesAndFaces")]
		[DispId(15)]
		IADFilletFeature AddVariableRadiusFilletFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector colEdgesAndFaces,
		[In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref System.Array pStartRadiui,
		[In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] ref System.Array pEndRadiui,
		[In] bool bTangentPropagate,
		[In, DefaultParameterValue("")]string name);


		/// <summary>
		/// Here name comes before strOffsetParameterName, the reverse of the other methods, where
		/// name is last; positional callers must follow this order.
		/// </summary>
		[Description("Creates offset face feature")]
		[DispId(16)]
		IADOffsetFaceFeature AddOffsetFaceFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector pFaces,
		[In] object vOffset,
		[In, DefaultParameterValue("")] string name,
		[In, DefaultParameterValue("")] string strOffsetParameterName);


		/// <summary>
		/// Four factor VARIANTs are followed by their four parameter names and then name, all
		/// positional. None of the strings is Optional, so C# callers pass all five even when
		/// empty.
		/// </summary>
		[Description("The scale feature is used to transform the part as required")]
		[DispId(17)]
		IADScaleFeature AddScaleFeature(
		[In] bool scaleAboutCenteroid,
		[In] bool uniformScaling,
		[In] Object uniformScaleFactor, 
		[In] Object scaleFactorX,
		[In] Object scaleFactorY,
		[In] Object scaleFactorZ,
		[In, DefaultParameterValue("")] string uniformScaleParamName,
		[In, DefaultParameterValue("")] string scaleFactorXParameterName,
		[In, DefaultParameterValue("")] string scaleFactorYParameterName,
		[In, DefaultParameterValue("")] string scaleFactorZParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// The neutral plane is an occurrence plus an IDispatch object. The angle is a VARIANT with
		/// a parameter name that is marked Optional, but the trailing name is not.
		/// </summary>
		[Description("Creates a Draft Feature for given faces corresponding to a given plane or face.")]
		[DispId(18)]
		IADDraftFeature AddDraftFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector draftFaces,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toDraftPlaneOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object draftNeutralPlane,
		[In] object draftAngle,
		[In] bool isOutwardDraft,
		[In, Optional, DefaultParameterValue("")] string angleParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// multiThicknesses is a SAFEARRAY of VT_R8, so it must hold doubles, unlike the VARIANT
		/// radius arrays of the variable fillet. It goes by reference alongside the
		/// colMultiThickFaces collection.
		/// </summary>
		[Description("Creates Shell Feature")]
		[DispId(19)]
		IADShellFeature AddShellFeature(
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector colFacesToRemove,
		[In] object vStandardThickness,
		[In] bool isShellOutward,
		[In, MarshalAs(UnmanagedType.Interface)] IObjectCollector colMultiThickFaces,
		[In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] ref System.Array multiThicknesses,
		[In, Optional, DefaultParameterValue("")] string thicknessParameterName,
		[In, DefaultParameterValue("")] string name);


		/// <summary>
		/// All ten hole methods share the same tail: isReversed, tappedThread from
		/// CreateTappedThreadInfo, depthCondition, the occurrence, object and offset target, then
		/// name and an omittable depthParameterName. Only the dimension VARIANTs in front differ.
		/// </summary>
		[Description("Creates a simple Hole feature")]
		[DispId(20)]
		IADHoleFeature AddSimpleHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// Same as AddSimpleHole with drillAngle inserted after diameter, which shifts every later
		/// positional argument by one.
		/// </summary>
		[Description("Creates a drilled simple Hole feature")]
		[DispId(21)]
		IADHoleFeature AddDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object drillAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// majorDiameter and minorDiameter take the place of the single diameter, so this signature
		/// is one argument longer than AddSimpleHole.
		/// </summary>
		[Description("Creates a tapered Hole feature")]
		[DispId(22)]
		IADHoleFeature AddTaperedHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object majorDiameter,
		[In] object minorDiameter,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// drillAngle follows minorDiameter, extending AddTaperedHole by one argument before
		/// isReversed.
		/// </summary>
		[Description("Creates a drilled tapered Hole feature")]
		[DispId(23)]
		IADHoleFeature AddTaperedDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object majorDiameter,
		[In] object minorDiameter,
		[In] object drillAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// counterSinkDiameter and counterSinkAngle follow diameter, in that order.
		/// </summary>
		[Description("Creates a counter sunk Hole feature")]
		[DispId(24)]
		IADHoleFeature AddCounterSunkHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object counterSinkDiameter,
		[In] object counterSinkAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// drillAngle sits right after diameter and ahead of the countersink values. A caller
		/// moving from AddCounterSunkHole must insert it there, not append it.
		/// </summary>
		[Description("Creates a drilled counter sunk Hole feature")]
		[DispId(25)]
		IADHoleFeature AddCounterSunkDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object drillAngle,
		[In] object counterSinkDiameter,
		[In] object counterSinkAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// counterBoreDepth comes before counterBoreDiameter, whereas the countersink pair leads
		/// with diameter; mixing the two up swaps depth and diameter silently, since both are
		/// VARIANTs.
		/// </summary>
		[Description("Creates a counter bored Hole feature")]
		[DispId(26)]
		IADHoleFeature AddCounterBoredHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object counterBoreDepth,
		[In] object counterBoreDiameter,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// As with the other drilled variants, drillAngle is inserted directly after diameter, in
		/// front of the counterbore depth and diameter.
		/// </summary>
		[Description("Creates a drilled counter bored Hole feature")]
		[DispId(27)]
		IADHoleFeature AddCounterBoredDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object drillAngle,
		[In] object counterBoreDepth,
		[In] object counterBoreDiameter,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// Three counter-drill VARIANTs follow diameter in the order depth, diameter, angle, which
		/// makes this the longest list of undrilled dimensions.
		/// </summary>
		[Description("Creates a counter drilled Hole feature")]
		[DispId(28)]
		IADHoleFeature AddCounterDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object counterDrillDepth,
		[In] object counterDrillDiameter,
		[In] object counterDrillAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// drillAngle again follows diameter, placed before the three counter-drill values, giving
		/// this method the most arguments in the interface.
		/// </summary>
		[Description("Creates a drilled counter drilled Hole feature")]
		[DispId(29)]
		IADHoleFeature AddCounterDrilledDrilledHole(
		[In, MarshalAs(UnmanagedType.Interface)] IADSketch pSketch,
		[In] object depth,
		[In] object diameter,
		[In] object drillAngle,
		[In] object counterDrillDepth,
		[In] object counterDrillDiameter,
		[In] object counterDrillAngle,
		[In] bool isReversed,
		[In, MarshalAs(UnmanagedType.Interface)] IADTappedThreadInfo tappedThread,
		[In] ADHoleDepthCondition depthCondition,
		[In, MarshalAs(UnmanagedType.Interface)] IADOccurrence toGeometryOcc,
		[In, MarshalAs(UnmanagedType.IDispatch)] object toGeometryObject,
		[In] double toGeometryOffset,
		[In, DefaultParameterValue("")] string name,
		[In]string depthParameterName = "");


		/// <summary>
		/// Thread measures are plain doubles, unlike the VARIANT dimensions of the feature methods.
		/// name and threadClass sit between threadType and pitch and are not Optional, so
		/// positional callers must fill them. The returned object is what the hole methods accept
		/// as tappedThread.
		/// </summary>
		[Description("Returns IADTappedThreadInfo containing the Tapped Thread information to be used for Hole feature creation")]
		[DispId(30)]
		IADTappedThreadInfo CreateTappedThreadInfo(
		[In]ADTappedThreadType threadType,
		[In, DefaultParameterValue("")]string name,
		[In, DefaultParameterValue("")]string threadClass,
		[In]double pitch,
		[In]double tapDrillDiameter,
		[In]double majorDiameter,
		[In]double minorDiameter,
		[In]double pitchDiameter,
		[In]double threadLength);

		#endregion


		#region Properties:

		/// <summary>
		/// Both this property and CurrentState (DispId 11) read and write an IADPartFeature; the
		/// interface itself does not tie the two together.
		/// </summary>
		[Description("Returns/Sets the last active feature")]
		[DispId(4)]
		IADPartFeature CurrentFeature {get; set;}

		/// <summary>
		/// DispId 1 is what late-bound clients use to read the count.
		/// </summary>
		[Description("Returns the number of features in this collection")]
		[DispId(1)]
		int Count {get;}

		/// <summary>
		/// Declared as a method, not an indexed property, with DispId 0, the standard DISPID_VALUE,
		/// which makes it the default member. Late-bound clients can therefore write features(1) or
		/// features("Boss1"), since the index is a VARIANT that accepts a number or a name.
		/// </summary>
		[Description("Given a numerical index/name into the collection, returns the corresponding part feature")]
		[DispId(0)]
		IADPartFeature Item(object index);

		/// <summary>
		/// A second enumeration route beside GetEnumerator, which is at DispId -4: this one returns
		/// a DIEnum under DispId 2, and either can be removed only with its own callers in mind.
		/// </summary>
		[Description("Returns an enumerator for the collection")]
		[DispId(2)]
		DIEnum Enum{get;}

		/// <summary>
		/// Read-only and typed IADPartSession, so the collection exposes no way to change its
		/// session.
		/// </summary>
		[Description("Returns the parent part session for the collection")]
		[DispId(3)]
		IADPartSession Session{get;}

		/// <summary>
		/// DispId 11 falls between the ids of AddSweptCutout (10) and AddEdgeChamferFeature (12),
		/// so renumbering methods must step around it.
		/// </summary>
		[Description("Sets/Returns the current active feature")]
		[DispId(11)]
		IADPartFeature CurrentState{get; set;}

		#endregion
	}

	#endregion
}
