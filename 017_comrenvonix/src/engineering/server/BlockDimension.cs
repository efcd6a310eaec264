using System;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.net.collaboration;
using com.fenvovio.jgl;
using com.renvonix.engineering.server;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using ConstraintUV = com.renvonix.constraint.server.ConstraintUV;

namespace com.renvonix.engineering.server
{

/// <summary>
/// A BlockDimension puts a DimensionUV on a blockdefinition. 
/// </summary>

[Serializable]
public class BlockDimension : ReplicatableObject, IBlockDimension, IParameterOwner
{
	// Data members

	private IDimensionProducer baseDimension = null;

	/// <summary>
	/// Set only through its own field here; the getter can return null.
	/// </summary>
	private DimensionFormatter dimensionFormatter = null;

	// This is a Set of DimensiondeProducers that base their own 
	// DimensionUV on this DimensionUV. 
	private Sequence dependentDimensionSet = new com.fenvovio.jgl.Array();

	// The persistent DimensionUV associated with this BlockDimension.
	private DimensionUV dimension;
	private Parameter parameter; // The persistent parameter associated with this BlockDimension.

	//Indicates corresponding Dimensions on Edit Definitions Only
	private bool projectedDesignDimension = false;

	// The containing BlockDefinition -  the non-persistent "owner" 
	// of the BlockDimension, which will be rebuilt if the definition is 
	// restored through inverse. 
	[NonSerialized] private BlockDefinition definition; 

	// Class member methods
	public BlockDimension( DimensionUV dimension , Parameter parameter ) : this( dimension , parameter , false )
	{
	}


	public BlockDimension( DimensionUV dimension , Parameter parameter , bool isProjectedDesignDimension )
	{
		this.dimension = dimension;
		setParameter( parameter ); 

		projectedDesignDimension = isProjectedDesignDimension;
	}

	/// <summary>
	/// Copies the parameter value into the driving constraint. For Cartesian dimensions a sign
	/// flip, such as constraint -5 and parameter 5, also flips the constraint's chirality and marks
	/// the context dirty. A zero on either side never counts as a flip.
	/// </summary>
	public virtual void resetCachedData() {
		Object driver = dimension.getDriver();
		if ( driver is com.renvonix.constraint.server.ConstraintUV ) {
			com.renvonix.constraint.server.ConstraintUV constraint = (com.renvonix.constraint.server.ConstraintUV)driver;
			bool chiralityChanged = false;
			if ( dimension is CartesianDimensionUV ) {
				// The old constraint value must be read before setValue below, or the sign
				// comparison would always see equal signs.
				double constraintValue = constraint.getDimension().getValue();
				double parameterValue = ((java.lang.Double)parameter.getValue()).doubleValue();
				int signChange=0;
				if( (constraintValue<0 && parameterValue>0) || (constraintValue>0 && parameterValue<0) ) signChange = 1;
				chiralityChanged = signChange!=0;
			}
			constraint.setValue( parameter.getValue() );
			if ( chiralityChanged ) {
				definition.getConstraintContext().setDirty( true );
				definition.getConstraintContext().changeConstraintChirality( constraint );
			}
		}
	}

	/// <summary>
	/// An owner that is a parameter owner gets the change first; otherwise the design's
	/// configuration context handles it, and without an owning design no restorer is returned.
	/// </summary>
	public virtual Restorer onParameterChanging( IParameter parameter , Object newValue ) {
		//BlockDefinitionOwner may implement IParameterOwner, thus should be notified of parameter change
		IBlockDefinitionOwner owner = definition.getOwner();
		com.renvonix.parametrics.server.ParameterTable table;
		Restorer restorer;
		if (owner is IParameterOwner )
			restorer = ((IParameterOwner)owner).onParameterChanging (parameter, newValue);
		else {
			table = ((com.renvonix.parametrics.server.Parameter)parameter).getTable();
			restorer = table.getOwningDesign()!=null?table.getOwningDesign().getConfigurationContext().onParameterChanging( parameter , newValue ):null;
		}
		return restorer;
	}

	/// <summary>
	/// Only a parameter-owning definition owner is told; otherwise there is nothing to undo and
	/// null is returned.
	/// </summary>
	public virtual Restorer onParameterRemoved( IParameter parameter ) { 
		//BlockDefinitionOwner may implement IParameterOwner, thus should be notified of parameter change
		IBlockDefinitionOwner owner = definition.getOwner();
		Restorer restorer;
		if (owner is IParameterOwner)
			restorer = ((IParameterOwner)owner).onParameterRemoved(parameter);
		else restorer = null;
		return restorer;
	}

	public virtual void addToDependentDimensionSet( IDimensionProducer dependent ) {
		dependentDimensionSet.add( dependent );
	}

	public virtual void dump() {
		java.lang.System.@out.println( "BlockDimension.dump()" );
		java.lang.System.@out.println( "=====================" );
		java.lang.System.@out.println( "      parameter = " + parameter );
		if ( parameter is Parameter ) {
			java.lang.System.@out.println( "      parameter.getValue() = " + parameter.getValue() );
		}
		java.lang.System.@out.println( "      dimension.dump()..." );
		dimension.dump();
	}

	public virtual IDimensionProducer getBaseDimension() {
		// Return the base IDimensionProducer.
		IDimensionProducer result = baseDimension;
		return ( result );
	}

	public virtual IBlockDefinition getDefinition() {
		IBlockDefinition result = definition;
		return ( result );
	}

	public virtual Sequence getDependentDimensionSet() {
		Sequence result = dependentDimensionSet;
		return ( result ); 
	}

	public virtual DimensionUV getDimension() {
		DimensionUV result;
		result = dimension;
		return ( result );
	}

	public virtual DimensionFormatter getDimensionFormatter() {
		DimensionFormatter result;
		result = dimensionFormatter;
		return ( result );
	}

	public virtual com.renvonix.utils.Guid getGuid() {
		com.renvonix.utils.Guid guid=null;
		if ( parameter!=null ) {
			guid = parameter.getGuid();
		}
		return guid;
	}

	public virtual IParameter getParameter() {
		return ( parameter );
	}
	public virtual bool isProjectedDesignDimension() {
		bool result = projectedDesignDimension;
		return ( result );
	}

	/// <summary>
	/// Returns false, leaving everything unchanged, when the source parameter has no entry in the
	/// clone's parameter map. Otherwise the parameter is replaced directly, without setParameter,
	/// so ownership is not moved.
	/// </summary>
	public virtual bool mapMembersForClone( BlockDimension sourceBlockDimension , HashMap parameterMap , HashMap primitiveMap , HashMap constraintMap ) {

		Parameter sourceParameter = sourceBlockDimension.parameter;
		Parameter mappedParameter = (Parameter) parameterMap.get( sourceParameter );

		if(mappedParameter==null)
		{
			return false;
		}

		if( mappedParameter!=parameter )
		{
			parameter = mappedParameter; 
		}
		return dimension.mapMembersForClone(sourceBlockDimension.dimension , parameterMap , primitiveMap , constraintMap );
	}

	public virtual void applyScale( ParameterTransaction transaction , ScaleFactor scaleFactor ) {
		if ( parameter!=null ) {
			transaction.applyScale( parameter , scaleFactor.magnitude );
		}
	}

	// utilities
	public virtual void resetDimensionDriver( Object driver ) {
		// The parameter value is not reset here.
		getDimension().setDriver( driver , false ); // Note that we do NOT want to reset the parameter's value here, since this is being invoked
		// from the constraint solution procedures. Client processes have already
		// handled this when the Parameter was originally reset.
	}

	public virtual Parameter getParameterLocal()
	{
		return parameter;
	}

	public virtual Restorer remove() {
		return( remove( true ) );
	}

	/// <summary>
	/// Projected design dimensions only borrow their parameter, so they never clear its owner. The
	/// returned restorer sets this dimension back as owner on undo.
	/// </summary>
	public virtual Restorer remove( bool isRemovingParamterOwner ) {
		if( isRemovingParamterOwner && ( parameter!=null ) && ( projectedDesignDimension == false ) ) {
			parameter.setOwner( null );
		}

		BlockDimension owner = this;
		return new OwnerRestorer(this , owner );
	}

	public virtual void removeFromDependentDimensionSet( IDimensionProducer dependent ) {
		dependentDimensionSet.remove( dependent );
	}

	public virtual void setBaseDimension( IDimensionProducer baseDimension ) {
		this.baseDimension = baseDimension;
	}

	public virtual void setDefinition( BlockDefinition definition ) {
		// Method for restoring the Non-Persistent BlockDefinition when it is created via a ReplicatingSession
		this.definition = definition;
	}

	/// <summary>
	/// The new dimension's driver gets the current parameter value at once; with no parameter
	/// nothing is pushed.
	/// </summary>
	public virtual void setDimension( DimensionUV dimension ) {
		this.dimension = dimension;
		if( parameter!=null ) {
			resetCachedData();
		}
	}

	/// <summary>
	/// Ownership is released only if this dimension holds it, and claimed only if the new parameter
	/// has no owner, so a parameter owned by something else keeps its owner.
	/// </summary>
	public virtual void setParameter( Parameter parameter ) {

		if ( ( this.parameter!=null ) && ( this.parameter.getOwner()==this ) ) {
			this.parameter.setOwner( null ); // Remove this BlockDimension as the owner of the old Parameter first...
		}

		this.parameter = parameter;

		if ( ( parameter!=null ) && ( parameter.getOwner()==null ) ) {
			parameter.setOwner( this );
		}
	}

	/// <summary>
	/// A placeholder parameter is attached without taking ownership and marks the dimension as
	/// projected, so remove never clears its owner.
	/// </summary>
	public virtual void setPlaceHolderParameter( Parameter parameter ) {
		this.parameter = parameter;
		projectedDesignDimension = true;
	}
	public virtual EntityHeaderProperties getHeaderProperties() {
		return dimension.getHeaderProperties();
	}
	public virtual void setHeaderProperties( EntityHeaderProperties headerProperties) {
		dimension.setHeaderProperties( headerProperties );
	}

	// Serialization methods
	private void readObject( java.io.ObjectInputStream stream ) {

		// The default read must come first so the parameter field is filled before its owner is
		// set.
		stream.defaultReadObject(); // Do the default serialized read first.

		if ( ( parameter!=null ) && ( projectedDesignDimension == false ) ) {
			parameter.setOwner( this ); // this had to have been set up as the owner when the parameter was instantiated.
		}
	}
	
	public class OwnerRestorer : Restorer { 
		private BlockDimension blockDimension;
		public readonly BlockDimension owner;

		/// <summary>
		/// Mirrors remove: a projected dimension's parameter owner is left alone.
		/// </summary>
		public override void restore() {
			if( ( blockDimension.parameter!=null ) && ( blockDimension.projectedDesignDimension == false) ) {
				blockDimension.parameter.setOwner( owner );
			}
		}

		public OwnerRestorer( BlockDimension blockDimension , BlockDimension owner ) {
			this.blockDimension = blockDimension;
			this.owner = owner;
		}
	}
}
}
