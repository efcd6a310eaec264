/*
 * Converts move-face operations between the server model and ROSE entities. Both directions store
 * the moved faces as an OperationTargetProxy aggregate along with an integer move type. The type
 * decides which further attributes are written and which MoveFaceOperation constructor is used on
 * import. Export and import must keep the same type-to-attribute mapping, since import reads only
 * the attributes for the stored type.
 */
using System;
using com.renvonix.rose;
using com.renvonix.design.ops;

using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.renvonix.parametrics.server;


namespace com.renvonix.design.rose
{

	/// <summary>
	/// This is a generated class. To update, reparse the server classes.
	/// </summary>
	public sealed class MoveFaceOperationSponsor : TopologyOperationSponsor
	{
		public MoveFaceOperationSponsor(STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(MoveFaceOperation)), "MoveFaceOperation")
		{
		}
		/// <summary>
		///  converts 
		///  from a Java class 
		///  to a ROSE object
		/// </summary>
		public override void exportObject(RoseObject entity, Object source)
		{
			base.exportObject(entity, source);
			MoveFaceOperation serverObject = (MoveFaceOperation) source;
			Sequence moveFaces = serverObject.getMoveFaceProxies();
			RoseAggregate moveFaceAggregate = newExportAggregate("OperationTargetProxy", moveFaces);
			entity.putAggregate(moveFaceAggregate, "proxies");
			int moveType = serverObject.getMoveType();
			
			
			entity.putInteger(moveType, "moveOperationType");
			// Type 2 stores a plane plus from and to points, saved under the names point1Proxy and
			// point2Proxy. Type 1 stores an axis and an offset, type 3 stores the three parameters
			// moveX, moveY and moveZ, and type 4 stores only an offset. Any other value writes
			// just the proxies and the type.
			if(moveType == 2)  
			{
				entity.putObject(getExportObject(serverObject.getPlaneProxy()), "planeProxy");
				entity.putObject(getExportObject(serverObject.getFromPointProxy()), "point1Proxy");
				entity.putObject(getExportObject(serverObject.getToPointProxy()), "point2Proxy");
			}
			else if(moveType == 1)
			{
				entity.putObject(getExportObject(serverObject.getAxisProxy()), "axisProxy");
				entity.putObject(getExportObject(serverObject.getOffset()), "offset");
			}
			else if(moveType == 3)
			{
				entity.putObject(getExportObject(serverObject.getMoveX()), "moveX");
				entity.putObject(getExportObject(serverObject.getMoveY()), "moveY");
				entity.putObject(getExportObject(serverObject.getMoveZ()), "moveZ");
			}
			else if(moveType == 4)
			{
				// Type 4 reuses the "offset" attribute name from type 1; on import, the stored
				// moveOperationType is what tells the two apart.
				entity.putObject(getExportObject(serverObject.getOffset()), "offset");
			}
		}

		/// <summary>
		///  converts 
		///  from a ROSE object
		///  to a Java class 
		/// </summary>
		public override TopologyOperation newImportTopologyOperation(RoseObject entity)
		{
			DesignWorkspaceSponsor designWorkspaceSponsor = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			DesignWorkspace workSpace = designWorkspaceSponsor.getCurrentImportWorkspace();

			Sequence moveFaces = new com.fenvovio.jgl.Array();
			// The proxies are read before branching because every constructor overload below takes
			// them.
			getImportAggregate(entity.getAggregate("proxies"), moveFaces);
			int moveType = entity.getInteger("moveOperationType");
			// Each branch picks a constructor overload by the number and type of its trailing
			// arguments. For example, type 3 passes three DoubleParameters and type 4 passes one.
			if(moveType == 2)
			{
				OperationTargetProxy planeProxy = (OperationTargetProxy) getImportObject(entity.getObject("planeProxy"));
				OperationTargetProxy fromPointProxy = (OperationTargetProxy) getImportObject(entity.getObject("point1Proxy"));
				OperationTargetProxy toPointProxy = (OperationTargetProxy) getImportObject(entity.getObject("point2Proxy"));
				MoveFaceOperation objectBack = new MoveFaceOperation(workSpace, moveType, moveFaces, 
					planeProxy, fromPointProxy, toPointProxy);
				return objectBack;
			}
			else if(moveType == 1)
			{
				OperationTargetProxy axisProxy = (OperationTargetProxy) getImportObject(entity.getObject( "axisProxy"));
				DoubleParameter offset = (DoubleParameter) getImportObject(entity.getObject("offset"));
				MoveFaceOperation objectBack = new MoveFaceOperation(workSpace, moveType, moveFaces, 
					axisProxy, offset);
				return objectBack;
			}
			else if(moveType == 3)
			{
				DoubleParameter xme = (DoubleParameter) getImportObject(entity.getObject("moveX"));
				DoubleParameter yme = (DoubleParameter) getImportObject(entity.getObject("moveY"));
				DoubleParameter zme = (DoubleParameter) getImportObject(entity.getObject("moveZ"));
				MoveFaceOperation objectBack = new MoveFaceOperation(workSpace, moveType, moveFaces, 
					xme, yme, zme);
				return objectBack;
			}
			else if(moveType == 4)
			{
				DoubleParameter offsetBoth = (DoubleParameter) getImportObject(entity.getObject("offset"));
				MoveFaceOperation objectBack = new MoveFaceOperation(workSpace, moveType, moveFaces, 
					offsetBoth);
				return objectBack;
			}
				
			// A move type outside 1 to 4 yields null rather than an operation, so callers of
			// newImportTopologyOperation get no object for such an entity.
			return null;
		}
	}
}
