/*
 * Declares the server-side design-session operations that are grouped under IReplicatedMethods.
 * They start a workspace (an empty assembly or part, an imported file, or a repository version),
 * edit sketches and 3D sketches, edit pattern matings, and create or update plane, axis and flange
 * producers. Most producer operations come in pairs. A new... method builds a producer from
 * operation proxies and parameters. The matching update... method takes the existing producer plus
 * those inputs and returns a producer of the same type. Callers must keep each pair's argument
 * lists in step.
 */
using com.renvonix.design.ops;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.parametrics;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.design.sketchXYZ;

namespace com.renvonix.design.server
{
	/// <summary>
	/// The JavaInterfaces string starts with the count of Java super-interfaces, here 1, followed
	/// by each name in slash form. It must match the single C# base interface below.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	public interface IDesignSessionReplicatedInternal
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void rememberAutographInternal(com.renvonix.design.ops.OperationTargetProxy proxy);
		void cancelSketchInternal();
		void cancelSketchXYZInternal();

		void addGuidForRemote(com.renvonix.net.IRemote original, com.renvonix.utils.Guid newGuid);

		/// <summary>
		/// Both overloads take a profile and a default name. The second overload adds a model-units
		/// string; the first leaves the units to the implementation.
		/// </summary>
		void initializeEmptyAssembly(com.renvonix.utils.Profile userProfile, System.String defaultName);

		void initializeEmptyAssembly(com.renvonix.utils.Profile userProfile, System.String defaultName, System.String modelUnitsString);

		/// <summary>
		/// isSheetMetal is declared as System.Boolean, which in C# is the same type as bool.
		/// Callers pass an ordinary true or false.
		/// </summary>
		void initializeEmptyPart(com.renvonix.utils.Profile userProfile, System.String defaultName, System.Boolean isSheetMetal);

		void initializeImportedSubWorkspace(IDesignWorkspace workspace);
		/// <summary>
		/// Unlike the other initializers, this one returns a java.lang.Exception instead of being
		/// void. It also takes an Out holder, so callers must check both the return value and the
		/// holder.
		/// </summary>
		java.lang.Exception initializeImportedWorkspace(com.renvonix.utils.Profile userProfile, com.renvonix.net.RemoteFile remoteFile, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.net.Out @out);


		/// <summary>
		/// The light-part and repository initializers both take only a RepositoryVersionReference.
		/// The method name alone decides which kind of workspace is set up.
		/// </summary>
		void initializeLightPartWorkspace(com.renvonix.repository.RepositoryVersionReference version);
		void initializeRepositoryWorkspace(com.renvonix.repository.RepositoryVersionReference version);

		/// <summary>
		/// The circular form takes one axis proxy, an angle parameter, and separate reverse flags
		/// for the angle and layer directions. Every change runs inside the transaction passed as
		/// the first argument.
		/// </summary>
		void modifyCircularPatternMatingInternal(com.renvonix.parametrics.IParameterTransaction transaction, IMating patternMating, System.String name, IPatternable patternSeed, com.renvonix.design.ops.OperationTargetProxy axisProxy, System.Boolean angleDirectionReversed, System.Boolean layerDirectionReversed, com.renvonix.parametrics.IAngleParameter circularAngleParam);
		/// <summary>
		/// The linear form takes three direction proxies (row, column, layer) and a reverse flag
		/// for each, in the same order. If two arguments are swapped by position, the wrong
		/// direction is flipped.
		/// </summary>
		void modifyLinearPatternMatingInternal(com.renvonix.parametrics.IParameterTransaction transaction, IMating patternMating, System.String name, IPatternable patternSeed, com.renvonix.design.ops.OperationTargetProxy rowDirectionProxy, com.renvonix.design.ops.OperationTargetProxy columnDirectionProxy, com.renvonix.design.ops.OperationTargetProxy layerDirectionProxy, System.Boolean rowDirectionReversed, System.Boolean columnDirectionReversed, System.Boolean layerDirectionReversed);

		void modifySketchInternal();
		void modifySketchXYZInternal();
		/// <summary>
		/// newDesignGeometry wraps a geometry producer in a fresh operation. modifyDesignGeometry
		/// also takes the existing NamedDesignInhabitant so that one is changed instead; both
		/// return an IDesignGeometryOperation.
		/// </summary>
		IDesignGeometryOperation newDesignGeometry(IGeometryProducer geometryProducer);
		IDesignGeometryOperation modifyDesignGeometry(NamedDesignInhabitant designGeometry, IGeometryProducer geometryProducer);
		/// <summary>
		/// A surface is built from an entity-string wrapper placed by a transform. Modifying it
		/// later takes only a new transform, so the entity string stays fixed after creation.
		/// </summary>
		IDesignSurface newDesignSurface(com.renvonix.topology.IEntityStringWrapper entityStringWrapper, com.renvonix.geometry.TransformXYZ transform);
		void modifyDesignSurface(IDesignSurface designSurface, com.renvonix.geometry.TransformXYZ transform);

		/// <summary>
		/// Creates a master for an inclusion under an explicit Guid and proxy. This lets a caller
		/// supply the identity instead of having one generated.
		/// </summary>
		IDesignMaster newMasterInternal(IDesignInclusion inclusion, com.renvonix.utils.Guid guid, com.renvonix.design.ops.OperationTargetProxy proxy);

		void newSketchInternal(System.Boolean adjustPlane);
		void newSketchXYZInternal();
		/// <summary>
		/// modifySketchPlaneInternal and newSketchSessionInternal both take an actual plane, a
		/// plane proxy and a DesignSketch. The new-session form also takes a name, a
		/// beginSketchMode flag and an adjustPlane flag.
		/// </summary>
		IDesignSketchSession modifySketchPlaneInternal(com.renvonix.geometry.PlaneXYZ actualPlane, com.renvonix.design.ops.OperationTargetProxy planeProxy, DesignSketch sketch);
		IDesignSketchSession newSketchSessionInternal(com.renvonix.geometry.PlaneXYZ actualPlane, com.renvonix.design.ops.OperationTargetProxy planeProxy, System.String name, DesignSketch designSketch, System.Boolean beginSketchMode, System.Boolean adjustPlane);
		/// <summary>
		/// Takes a plain bool where the neighbouring methods use System.Boolean; the two are the
		/// same type.
		/// </summary>
		ISketchXYZSession newSketchXYZSessionInternal(System.String name, bool beginSketchMode);

		void flattenInternal();
		void unFlattenInternal();
		/// <summary>
		/// The tangent plane is defined by a face proxy and a point proxy. The update form takes
		/// the old producer first, then the same two proxies.
		/// </summary>
		TangentPlaneProducer newTangentPlaneProducer(com.renvonix.design.ops.OperationTargetProxy faceProxy, com.renvonix.design.ops.OperationTargetProxy pointProxy);
		TangentPlaneProducer updateTangentPlaneProducer(TangentPlaneProducer oldTangentPlaneProducer, com.renvonix.design.ops.OperationTargetProxy faceProxy, com.renvonix.design.ops.OperationTargetProxy pointProxy);
		AxisAnglePlaneProducer newAxisAnglePlaneProducer(com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.design.ops.OperationTargetProxy axisProxy, com.renvonix.parametrics.server.AngleParameter angle, System.Boolean alignOption);
		/// <summary>
		/// The second proxy is named edgeProxy here but axisProxy in the new form. Arguments bind
		/// by position, so the same proxy is expected in that slot.
		/// </summary>
		AxisAnglePlaneProducer updateAxisAnglePlaneProducer(AxisAnglePlaneProducer oldAxisAnglePlaneProducer, com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.design.ops.OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter angle, System.Boolean alignOption);
		/// <summary>
		/// This overload ends with the bIsCoolAxisProducer flag. The next overload instead places a
		/// planeNormal vector after the bend angle and ends with an Int32 nAxisType.
		/// </summary>
		FlangeAxisProducer newFlangeAxis(IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, com.renvonix.design.ops.OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, System.Int32 nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, com.renvonix.parametrics.server.DoubleParameter dThickness, System.Boolean bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, System.Boolean bIsMatchTaper, System.Boolean bIsTrimSideBends, System.Boolean bIsCoolAxisProducer);
		FlangeAxisProducer newFlangeAxis(IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, com.renvonix.design.ops.OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, com.renvonix.geometry.VectorXYZ planeNormal, System.Int32 nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, com.renvonix.parametrics.server.DoubleParameter dThickness, System.Boolean bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, System.Boolean bIsMatchTaper, System.Boolean bIsTrimSideBends, System.Int32 nAxisType);
		FlangeAxisProducer updateFlangeAxis(FlangeAxisProducer oldFlangeAxis, IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, com.renvonix.design.ops.OperationTargetProxy edgeProxy, com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, System.Int32 nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, com.renvonix.parametrics.server.DoubleParameter dThickness, System.Boolean bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, System.Boolean bIsMatchTaper, System.Boolean bIsTrimSideBends, System.Boolean bIsCoolAxisProducer);
		/// <summary>
		/// planeNormal comes before the bend angle in this overload but after it in the new-axis
		/// overload with a normal. Callers mapping one call to the other must reorder those two
		/// arguments.
		/// </summary>
		FlangeAxisProducer updateFlangeAxis(FlangeAxisProducer oldFlangeAxis, IDesignWorkspace workspace, com.renvonix.geometry.AxisXYZ xAxis, System.String name, com.renvonix.design.ops.OperationTargetProxy edgeProxy, com.renvonix.geometry.VectorXYZ planeNormal, com.renvonix.parametrics.server.AngleParameter dBendAngleInRadians, System.Int32 nBendAlignmentType, com.renvonix.parametrics.server.DoubleParameter dBendRadius, com.renvonix.parametrics.server.DoubleParameter dThickness, System.Boolean bUseUnFoldLength, com.renvonix.parametrics.server.DoubleParameter dKFactor, com.renvonix.parametrics.server.DoubleParameter dUnfoldLength, System.Boolean bIsMatchTaper, System.Boolean bIsTrimSideBends, System.Boolean bIsCoolAxisProducer);
		void setPlaneProxyOnSketch(com.renvonix.design.ops.OperationTargetProxy planeProxy, DesignSketch sketch);
		DesignSketch updateFlangeSketch(DesignSketch sketch, com.renvonix.design.ops.OperationTargetProxy innerEdgeProxy, com.renvonix.design.ops.OperationTargetProxy outerEdgeProxy, com.renvonix.parametrics.server.AngleParameter bendAngle, System.Int32 bendAlignmentType, com.renvonix.parametrics.server.DoubleParameter bendRadius, com.renvonix.parametrics.server.DoubleParameter sheetThickness, System.Boolean useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength, System.Boolean matchTaper, System.Boolean trimSideBends, System.Int32 legLengthType, com.renvonix.parametrics.server.DoubleParameter legLength, System.Boolean reversed, System.Int32 BendReliefType, com.renvonix.parametrics.server.DoubleParameter bendReliefDepth, com.renvonix.parametrics.server.DoubleParameter bendReliefWidth, System.Boolean isV6Flange);
		/// <summary>
		/// This is identical to the previous overload except for the trailing isFlangePreV91 flag.
		/// A call that passes nineteen arguments resolves to the other overload.
		/// </summary>
		DesignSketch updateFlangeSketch(DesignSketch sketch, com.renvonix.design.ops.OperationTargetProxy innerEdgeProxy, com.renvonix.design.ops.OperationTargetProxy outerEdgeProxy, com.renvonix.parametrics.server.AngleParameter bendAngle, System.Int32 bendAlignmentType, com.renvonix.parametrics.server.DoubleParameter bendRadius, com.renvonix.parametrics.server.DoubleParameter sheetThickness, System.Boolean useUnfoldLength, com.renvonix.parametrics.server.DoubleParameter kFactor, com.renvonix.parametrics.server.DoubleParameter unfoldLength, System.Boolean matchTaper, System.Boolean trimSideBends, System.Int32 legLengthType, com.renvonix.parametrics.server.DoubleParameter legLength, System.Boolean reversed, System.Int32 BendReliefType, com.renvonix.parametrics.server.DoubleParameter bendReliefDepth, com.renvonix.parametrics.server.DoubleParameter bendReliefWidth, System.Boolean isV6Flange, System.Boolean isFlangePreV91);
		
		/// <summary>
		/// The configuration ID is a java.lang.Integer reference rather than an int. Callers pass a
		/// boxed object.
		/// </summary>
		void updateInactiveConfiguration(java.lang.Integer targetConfigID);
	}
}
