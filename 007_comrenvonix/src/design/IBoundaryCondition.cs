/*
 * A remote boundary condition exposing a root point producer, a direction producer with its member
 * and target, and a depth parameter with a negative-depth flag; it can copy itself under a
 * TransformXYZ.
 */
using com.ms.vjsharp.cor;
using com.renvonix.design;
namespace com.renvonix.design
{
using System.Runtime.CompilerServices;

using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;

[JavaInterfaces("1;com/renvonix/net/IRemote;")]
[JavaInterface()]
public interface IBoundaryCondition : IRemote
{
	IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers);

	/// <summary>
	/// Adds isGeometryPatternInstance to the two-argument form.
	/// </summary>
	IBoundaryCondition copyTransform(TransformXYZ transform, bool keepProducers, bool isGeometryPatternInstance);

	/// <summary>
	/// Returns a plain double, whereas getDepth returns an IDoubleParameter.
	/// </summary>
	double getActualDepth();

	IDoubleParameter getDepth();

	IVectorProducerXYZ getDirectionProducer();

	VectorXYZ getDirection();

	PointXYZ getRootPoint();

	IPointProducerXYZ getRootPointProducer();

	IDesignMember getDirectionMember();

	IRemote getDirectionTarget();


	void setRootPointProducer(IPointProducerXYZ rootPointProducer);

	bool getIsDepthNegative();

	void setIsDepthNegative(bool isDepthNegative);


	bool isValid();
}
} //end of namespace com.renvonix.design
