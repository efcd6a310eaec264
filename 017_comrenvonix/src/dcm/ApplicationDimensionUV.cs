/*
 * Represents one dimension in a UV dimension system reached through a DimensionSystemAdapterUV
 * context, and answers that system's callback queries about bounds, help data and direction. The
 * add overloads register the node with one to four geometries, wrapping this object and each
 * geometry in new callback wrappers, and then register help data. remove releases help data first
 * and erases the node only when setReference has stored a nonzero reference. Start and end help
 * data are matched against the geometries stored by setBoundedSequence, so the reference-based
 * help setters find nothing until it has run. Directed data is optional and created on the first
 * setDirected.
 */
namespace com.renvonix.dcm
{
	
	[System.Serializable()][com.ms.vjsharp.cor.JavaInterfaces("2;COMCallbackWrappers/dcm/IApplicationDimensionUVCallback;com/renvonix/dcm/IDCM2Constants;")] public class ApplicationDimensionUV : COMCallbackWrappers.dcm.IApplicationDimensionUVCallback, IDCM2Constants
	{
		/// <summary>
		/// The values 3, 10 and 11 send add with one geometry, getStatus and remove through the
		/// radius node calls; any other value uses the general node calls.
		/// </summary>
		private int type;
		
		private double value;
		
		/// <summary>
		/// Written by setStatus; getStatus does not read it and asks the system instead.
		/// </summary>
		private int status;
		
		/// <summary>
		/// Bounded start; getBoundedStart reports its reference, and help data for the start side
		/// is matched against it by reference number or by identity.
		/// </summary>
		private ApplicationGeometryUV startGeometry;
		
		private ApplicationGeometryUV endGeometry;
		
		/// <summary>
		/// Either point or parameter help data for startGeometry, or null; the start side is always
		/// checked before the end side, so it wins when both sides match.
		/// </summary>
		private ApplicationDimensionUV.HelpData startHelpData;
		
		private ApplicationDimensionUV.HelpData endHelpData;
		
		private ApplicationDimensionUV.DirectedData directedData;
		
		/// <summary>
		/// Nonzero once setReference runs. Being non-serialized, it reads 0 after deserialization,
		/// so getStatus returns 0 and remove skips the erase until a reference is set again.
		/// </summary>
		[System.NonSerialized()] [com.ms.vjsharp.cor.JavaFlags(130)] private int reference;
		
		/// <summary>
		/// Not serialized; internalReApply puts it back, and applyScale checks it for null.
		/// </summary>
		[System.NonSerialized()] [com.ms.vjsharp.cor.JavaFlags(130)] private DimensionSystemAdapterUV context;
		
		/// <summary>
		/// The reference stays 0 here, so getStatus and remove treat the dimension as unregistered
		/// until setReference is called.
		/// </summary>
		public ApplicationDimensionUV(DimensionSystemAdapterUV context, int type, double value)
		{
			this.context = context;
			this.type = type;
			this.value = value;
		}
		
		/// <summary>
		/// Does nothing for types other than 3, 10 and 11: no node is added and help data is not
		/// registered.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public void add(ApplicationGeometryUV geometry)
		{
			ApplicationDimensionUV _this = this;
			if (type == 3 || type == 10 || type == 11)
			{
				context.getSystem().addRadiusDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometry));
				// Help data is registered only after the node call returns; remove runs the steps
				// in the reverse order.
				_this.addHelpData();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void add(ApplicationGeometryUV geometryA, ApplicationGeometryUV geometryB)
		{
			ApplicationDimensionUV _this = this;
			// The type is not checked here, so two geometries always go to addDimensionNode.
			context.getSystem().addDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryA), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryB));
			_this.addHelpData();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void add(ApplicationGeometryUV geometryA, ApplicationGeometryUV geometryB, ApplicationGeometryUV geometryC)
		{
			ApplicationDimensionUV _this = this;
			// With three geometries the fourth slot of addSpecialDimensionNode is passed as null.
			context.getSystem().addSpecialDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryA), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryB), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryC), null);
			_this.addHelpData();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void add(ApplicationGeometryUV geometryA, ApplicationGeometryUV geometryB, ApplicationGeometryUV geometryC, ApplicationGeometryUV geometryD)
		{
			ApplicationDimensionUV _this = this;
			context.getSystem().addSpecialDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryA), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryB), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryC), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geometryD));
			_this.addHelpData();
		}
		
		/// <summary>
		/// Drops both sides without calling removeReference on them, unlike removeHelpData.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public void clearHelpData()
		{
			startHelpData = null;
			endHelpData = null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getBoundedEnd()
		{
			int temp;
			// Returns 0 when no end geometry was given to setBoundedSequence.
			temp = endGeometry == null?0:endGeometry.getReference();
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getBoundedStart()
		{
			int temp;
			temp = startGeometry == null?0:startGeometry.getReference();
			return temp;
		}
		
		/// <summary>
		/// Returns the directed type, or 0 when setDirected was never called. For type 1 it writes
		/// u[0] and v[0], and for types 2 and 3 it writes ref[0]. For example, type 1 with
		/// direction (0.5, 2) gives u[0] = 0.5 and v[0] = 2, returns 1 and leaves ref untouched.
		/// Each array must hold at least one element.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getDirected(double[] u, double[] v, int[] @ref)
		{
			ApplicationGeometryUV[] geom;
			com.renvonix.geometry.VectorUV[] direction;
			int type;
			int result;
			if (directedData == null)
			{
				result = 0;
			}
			else
			{
				geom = new ApplicationGeometryUV[1];
				direction = new com.renvonix.geometry.VectorUV[1];
				// getType fills only the one-element array that matches the stored type and leaves
				// the other null.
				type = directedData.getType(direction, geom);
				if (direction[0] != null)
				{
					u[0] = direction[0].u;
					v[0] = direction[0].v;
				}
				else
				{
					u = null;
					v = null;
				}
				if (geom[0] != null)
				{
					@ref[0] = geom[0].getReference();
				}
				result = type;
			}
			return result;
		}
		
		/// <summary>
		/// Returns 1 and writes param[0] when the start or end side holds parameter data for the
		/// geometry with this reference; otherwise it returns 0 and leaves param unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getHelpParameter(int geomReference, double[] param)
		{
			int temp;
			if (startHelpData != null && startHelpData.isHelpParameterData() && startHelpData.getGeometry().getReference() == geomReference)
			{
				param[0] = startHelpData.getHelpParameter().getValue();
				temp = 1;
			}
			else if (endHelpData != null && endHelpData.isHelpParameterData() && endHelpData.getGeometry().getReference() == geomReference)
			{
				param[0] = endHelpData.getHelpParameter().getValue();
				temp = 1;
			}
			else
			{
				temp = 0;
			}
			return temp;
		}
		
		/// <summary>
		/// Works like getHelpParameter but for point data: it returns 1 and fills u[0] and v[0], or
		/// returns 0 and leaves both unchanged.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getHelpPoint(int geomReference, double[] u, double[] v)
		{
			int temp;
			if (startHelpData != null && startHelpData.isHelpPointData() && startHelpData.getGeometry().getReference() == geomReference)
			{
				u[0] = startHelpData.getHelpPoint().u;
				v[0] = startHelpData.getHelpPoint().v;
				temp = 1;
			}
			else if (endHelpData != null && endHelpData.isHelpPointData() && endHelpData.getGeometry().getReference() == geomReference)
			{
				u[0] = endHelpData.getHelpPoint().u;
				v[0] = endHelpData.getHelpPoint().v;
				temp = 1;
			}
			else
			{
				temp = 0;
			}
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getReference()
		{
			int temp;
			temp = reference;
			return temp;
		}
		
		/// <summary>
		/// Always asks the system, not the stored status, and reports 0 while the reference is 0.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public int getStatus()
		{
			int temp;
			if (type == 3 || type == 10 || type == 11)
			{
				int radiusStatus;
				if (getReference() != 0)
				{
					radiusStatus = context.getSystem().getRadiusDimensionNodeStatus(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this));
				}
				else
				{
					radiusStatus = 0;
				}
				temp = radiusStatus;
			}
			else
			{
				int dimensionStatus;
				if (getReference() != 0)
				{
					dimensionStatus = context.getSystem().getDimensionNodeStatus(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this));
				}
				else
				{
					dimensionStatus = 0;
				}
				temp = dimensionStatus;
			}
			return temp;
		}
		
		public virtual int getType()
		{
			int temp;
			temp = type;
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public double getValue()
		{
			double temp;
			temp = value;
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
		{
			// The cast throws InvalidCastException when the given context is not a
			// DimensionSystemAdapterUV.
			this.context = (DimensionSystemAdapterUV)((object)context);
			// Only parameter help data has anything to rebind; for point data the call does
			// nothing.
			if (startHelpData != null)
			{
				startHelpData.internalReApply(context);
			}
			if (endHelpData != null)
			{
				endHelpData.internalReApply(context);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void remove()
		{
			ApplicationDimensionUV _this = this;
			// Help data references are released even when the reference is 0 and no node is
			// erased.
			_this.removeHelpData();
			if (type == 3 || type == 10 || type == 11)
			{
				if (_this.getReference() != 0)
				{
					context.getSystem().eraseRadiusDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this));
				}
			}
			else if (_this.getReference() != 0)
			{
				context.getSystem().eraseDimensionNode(COMCallbackWrappers.dcm.ApplicationDimensionUVCallback.newInstance(this));
			}
		}
		
		/// <summary>
		/// Matches by geometry reference number. Point data on the matching side is replaced by
		/// new, unfixed parameter data, while existing parameter data only gets its value changed.
		/// When neither side matches, nothing happens.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public void setHelpParameter(int geomReference, double parameterValue)
		{
			if (startGeometry != null && startGeometry.getReference() == geomReference)
			{
				if (startHelpData != null && startHelpData.isHelpParameterData())
				{
					startHelpData.setHelpParameterValue(parameterValue);
				}
				else
				{
					// The three-argument constructor creates the parameter unfixed; it reaches the
					// system only when addReference runs.
					startHelpData = new ApplicationDimensionUV.HelpData(this, startGeometry, parameterValue);
				}
			}
			else if (endGeometry != null && endGeometry.getReference() == geomReference)
			{
				if (endHelpData != null && endHelpData.isHelpParameterData())
				{
					endHelpData.setHelpParameterValue(parameterValue);
				}
				else
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, endGeometry, parameterValue);
				}
			}
		}
		
		/// <summary>
		/// Mirrors the parameter setter: parameter data on the matching side is replaced by point
		/// data, and point data only has its point swapped.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public void setHelpPoint(int geomReference, double u, double v)
		{
			com.renvonix.geometry.PointUV point = new com.renvonix.geometry.PointUV(u, v);
			if (startGeometry != null && startGeometry.getReference() == geomReference)
			{
				if (startHelpData != null && startHelpData.isHelpPointData())
				{
					startHelpData.setHelpPoint(point);
				}
				else
				{
					startHelpData = new ApplicationDimensionUV.HelpData(this, startGeometry, point);
				}
			}
			else if (endGeometry != null && endGeometry.getReference() == geomReference)
			{
				if (endHelpData != null && endHelpData.isHelpPointData())
				{
					endHelpData.setHelpPoint(point);
				}
				else
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, endGeometry, point);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void setReference(int reference)
		{
			this.reference = reference;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void setValue(double newvalue)
		{
			value = newvalue;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public void setStatus(int oldStatus, int newStatus)
		{
			// oldStatus is ignored; only the new status is kept.
			status = newStatus;
		}
		
		/// <summary>
		/// Only point help data moves under the transform; parameter values are left as they are.
		/// The context is marked dirty whenever one is present.
		/// </summary>
		public virtual void applyScale(com.renvonix.geometry.ScaleFactor scaleFactor)
		{
			com.renvonix.geometry.TransformUV transform = scaleFactor.transformUV;
			if (startHelpData != null && startHelpData.isHelpPointData())
			{
				startHelpData.setHelpPoint(transform.transform(startHelpData.getHelpPoint()));
			}
			if (endHelpData != null && endHelpData.isHelpPointData())
			{
				endHelpData.setHelpPoint(transform.transform(endHelpData.getHelpPoint()));
			}
			if (context != null)
			{
				context.makeDirty();
			}
		}
		
		/// <summary>
		/// Returns true when the help data for refFigure has a parameter, whether it was already
		/// fixed or is fixed by this call. A start match that has no parameter returns false
		/// without checking the end side.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public bool fixHelpParameter(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			bool temp;
			if (startHelpData != null && startHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (startHelpData.getHelpParameter() != null)
				{
					if (!startHelpData.getHelpParameter().isFixed())
					{
						startHelpData.fixHelpParameter();
					}
					temp = true;
				}
				else
				{
					temp = false;
				}
			}
			else if (endHelpData != null && endHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (endHelpData.getHelpParameter() != null)
				{
					if (!endHelpData.getHelpParameter().isFixed())
					{
						endHelpData.fixHelpParameter();
					}
					temp = true;
				}
				else
				{
					temp = false;
				}
			}
			else
			{
				temp = false;
			}
			return temp;
		}
		
		public virtual com.fenvovio.jgl.Sequence getHelpData()
		{
			// Always holds exactly two entries, start then end, and either may be null.
			com.fenvovio.jgl.Sequence data = new com.fenvovio.jgl.Array();
			data.add(startHelpData);
			data.add(endHelpData);
			return data;
		}
		
		/// <summary>
		/// Returns two pairs, start then end. An absent side gives an empty Pair, point data gives
		/// (figure, point), and parameter data gives (figure, (Double value, Boolean fixed)).
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getHelpData2()
		{
			com.fenvovio.jgl.Sequence data = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Pair start = new com.fenvovio.jgl.Pair();
			if (startHelpData != null)
			{
				if (startHelpData.isHelpPointData())
				{
					start = new com.fenvovio.jgl.Pair(startHelpData.getGeometry().getReferenceFigure(), startHelpData.getHelpPoint());
				}
				else if (startHelpData.isHelpParameterData())
				{
					start = new com.fenvovio.jgl.Pair(startHelpData.getGeometry().getReferenceFigure(), new com.fenvovio.jgl.Pair(new java.lang.Double(startHelpData.getHelpParameter().getValue()), new java.lang.Boolean(startHelpData.getHelpParameter().isFixed())));
				}
			}
			data.add(start);
			com.fenvovio.jgl.Pair end = new com.fenvovio.jgl.Pair();
			if (endHelpData != null)
			{
				if (endHelpData.isHelpPointData())
				{
					end = new com.fenvovio.jgl.Pair(endHelpData.getGeometry().getReferenceFigure(), endHelpData.getHelpPoint());
				}
				else if (endHelpData.isHelpParameterData())
				{
					end = new com.fenvovio.jgl.Pair(endHelpData.getGeometry().getReferenceFigure(), new com.fenvovio.jgl.Pair(new java.lang.Double(endHelpData.getHelpParameter().getValue()), new java.lang.Boolean(endHelpData.getHelpParameter().isFixed())));
				}
			}
			data.add(end);
			return data;
		}
		
		/// <summary>
		/// Returns the help point, a (Double value, Boolean fixed) pair for parameter data, or null
		/// when neither side belongs to refFigure.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public object getHelpData(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			if (startHelpData != null && startHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (startHelpData.isHelpPointData())
				{
					return startHelpData.getHelpPoint();
				}
				else if (startHelpData.isHelpParameterData())
				{
					return new com.fenvovio.jgl.Pair(new java.lang.Double(startHelpData.getHelpParameter().getValue()), new java.lang.Boolean(startHelpData.getHelpParameter().isFixed()));
				}
			}
			if (endHelpData != null && endHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (endHelpData.isHelpPointData())
				{
					return endHelpData.getHelpPoint();
				}
				else if (endHelpData.isHelpParameterData())
				{
					return new com.fenvovio.jgl.Pair(new java.lang.Double(endHelpData.getHelpParameter().getValue()), new java.lang.Boolean(endHelpData.getHelpParameter().isFixed()));
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns 0.0 when neither side belongs to refFigure.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public double getHelpParameterValue(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			if (startHelpData != null && startHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				return startHelpData.getHelpParameter().getValue();
			}
			else if (endHelpData != null && endHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				return endHelpData.getHelpParameter().getValue();
			}
			return 0.0;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)] public com.renvonix.geometry.PointUV getHelpPoint(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			if (startHelpData != null && startHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				return startHelpData.getHelpPoint();
			}
			else if (endHelpData != null && endHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				return endHelpData.getHelpPoint();
			}
			return null;
		}
		
		/// <summary>
		/// Expects entries 0 and 1 to be HelpDataHelper objects or null, and resolves each figure
		/// to its geometry through IApplicationGeometryHolderUV. The bounded geometries are
		/// replaced first. A side whose entry is null loses its geometry but keeps its old help
		/// data.
		/// </summary>
		public virtual void setHelpData(com.fenvovio.jgl.Sequence helpData)
		{
			com.renvonix.design.rose.HelpDataHelper start = (com.renvonix.design.rose.HelpDataHelper)helpData.at(0);
			com.renvonix.constraint.server.ReferenceFigureUV startRF = start == null?null:start.getReferenceFigure();
			ApplicationGeometryUV startGeometry = startRF == null?null:((IApplicationGeometryHolderUV)((object)startRF)).getGeometry();
			com.renvonix.design.rose.HelpDataHelper end = (com.renvonix.design.rose.HelpDataHelper)helpData.at(1);
			com.renvonix.constraint.server.ReferenceFigureUV endRF = end == null?null:end.getReferenceFigure();
			ApplicationGeometryUV endGeometry = endRF == null?null:((IApplicationGeometryHolderUV)((object)endRF)).getGeometry();
			setBoundedSequence(startGeometry, endGeometry);
			if (startGeometry != null)
			{
				double paramValue = start.getParameter();
				com.renvonix.geometry.PointUV point = start.getPoint();
				bool paramFixed = start.getParameterFixed();
				// A geometry of type 5 gets parameter data carrying the stored fixed flag; any
				// other type gets point data.
				if (startGeometry.getType() == 5)
				{
					// The parameter reaches the system through addReference, and only the add
					// overloads call it, so help data set here is registered by a later add.
					startHelpData = new ApplicationDimensionUV.HelpData(this, startGeometry, paramValue, paramFixed);
				}
				else
				{
					startHelpData = new ApplicationDimensionUV.HelpData(this, startGeometry, point);
				}
			}
			if (endGeometry != null)
			{
				double paramValue = end.getParameter();
				com.renvonix.geometry.PointUV point = end.getPoint();
				bool paramFixed = end.getParameterFixed();
				if (endGeometry.getType() == 5)
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, endGeometry, paramValue, paramFixed);
				}
				else
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, endGeometry, point);
				}
			}
		}
		
		/// <summary>
		/// Matches by object identity, not by reference number. When the side has no help data, or
		/// point data without a parameter, new parameter data is created. Otherwise the value is
		/// updated and the fixed state is changed only if it differs.
		/// </summary>
		public virtual void setHelpParameter(ApplicationGeometryUV geometry, double parameterValue, bool parameterFixed)
		{
			if (startGeometry == geometry)
			{
				if (startHelpData == null || startHelpData.getHelpParameter() == null)
				{
					startHelpData = new ApplicationDimensionUV.HelpData(this, geometry, parameterValue, parameterFixed);
				}
				else
				{
					ApplicationParameterUV param = startHelpData.getHelpParameter();
					startHelpData.setHelpParameterValue(parameterValue);
					// For example, a fixed parameter with parameterFixed false is unfixed, an
					// unfixed one with true is fixed, and an unchanged state makes no fix or unfix
					// call.
					if (param.isFixed() && !parameterFixed)
					{
						startHelpData.unfixHelpParameter();
					}
					else if (!param.isFixed())
					{
						if (parameterFixed)
						{
							startHelpData.fixHelpParameter();
						}
					}
				}
			}
			else if (endGeometry == geometry)
			{
				if (endHelpData == null || endHelpData.getHelpParameter() == null)
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, geometry, parameterValue, parameterFixed);
				}
				else
				{
					ApplicationParameterUV param = endHelpData.getHelpParameter();
					endHelpData.setHelpParameterValue(parameterValue);
					if (param.isFixed() && !parameterFixed)
					{
						endHelpData.unfixHelpParameter();
					}
					else if (!param.isFixed())
					{
						if (parameterFixed)
						{
							endHelpData.fixHelpParameter();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Existing help data of either kind just gets its point replaced; its kind does not
		/// change, so parameter data stays parameter data.
		/// </summary>
		public virtual void setHelpPoint(ApplicationGeometryUV geometry, com.renvonix.geometry.PointUV loc)
		{
			if (startGeometry == geometry)
			{
				if (startHelpData == null)
				{
					startHelpData = new ApplicationDimensionUV.HelpData(this, geometry, loc);
				}
				else
				{
					startHelpData.setHelpPoint(loc);
				}
			}
			else if (endGeometry == geometry)
			{
				if (endHelpData == null)
				{
					endHelpData = new ApplicationDimensionUV.HelpData(this, geometry, loc);
				}
				else
				{
					endHelpData.setHelpPoint(loc);
				}
			}
		}
		
		/// <summary>
		/// Mirrors fixHelpParameter: it returns true when the matched side has a parameter, and
		/// unfixes that parameter only if it is fixed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)] public bool unfixHelpParameter(com.renvonix.constraint.IReferenceFigureUV refFigure)
		{
			bool temp;
			if (startHelpData != null && startHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (startHelpData.getHelpParameter() != null)
				{
					if (startHelpData.getHelpParameter().isFixed())
					{
						startHelpData.unfixHelpParameter();
					}
					temp = true;
				}
				else
				{
					temp = false;
				}
			}
			else if (endHelpData != null && endHelpData.getGeometry().getReferenceFigure().Equals(refFigure))
			{
				if (endHelpData.getHelpParameter() != null)
				{
					if (endHelpData.getHelpParameter().isFixed())
					{
						endHelpData.unfixHelpParameter();
					}
					temp = true;
				}
				else
				{
					temp = false;
				}
			}
			else
			{
				temp = false;
			}
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual ApplicationGeometryUV getDirectedGeometry()
		{
			ApplicationGeometryUV temp;
			// Returns the stored geometry whatever the type, unlike getDirected, which exposes it
			// only for types 2 and 3.
			temp = directedData == null?null:directedData.geometry;
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual int getDirectedType()
		{
			int temp;
			temp = directedData == null?0:directedData.directedType;
			return temp;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual com.renvonix.geometry.VectorUV getDirection()
		{
			com.renvonix.geometry.VectorUV temp;
			temp = directedData == null?null:directedData.direction;
			return temp;
		}
		
		/// <summary>
		/// Becomes true with the first setDirected, and no member here sets directedData back to
		/// null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual bool isDirected()
		{
			int directed;
			if (directedData == null)
			{
				directed = 0;
			}
			else
			{
				directed = 1;
			}
			return directed != 0;
		}
		
		/// <summary>
		/// Existing help data stays attached to whatever geometry it was created with.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual void setBoundedSequence(ApplicationGeometryUV start, ApplicationGeometryUV end)
		{
			startGeometry = start;
			endGeometry = end;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)] public virtual void setDirected(int type, com.renvonix.geometry.VectorUV direction, ApplicationGeometryUV geom)
		{
			// The first call creates the holder; later calls overwrite all three fields in place.
			if (directedData == null)
			{
				directedData = new ApplicationDimensionUV.DirectedData(this, type, direction, geom);
			}
			else
			{
				directedData.setDirectedData(type, direction, geom);
			}
		}
		
		/// <summary>
		/// Called by every add overload after the node is added, so the help parameters are
		/// registered, and fixed where flagged, once the node exists.
		/// </summary>
		private void addHelpData()
		{
			if (startHelpData != null)
			{
				startHelpData.addReference();
			}
			if (endHelpData != null)
			{
				endHelpData.addReference();
			}
		}
		
		private void removeHelpData()
		{
			if (startHelpData != null)
			{
				startHelpData.removeReference();
			}
			if (endHelpData != null)
			{
				endHelpData.removeReference();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy, so the copy shares its help data,
			// directed data and geometry objects with the original.
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)] public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		/// <summary>
		/// Which field holds meaning depends on directedType: the direction for type 1, the
		/// geometry for types 2 and 3, and neither for type 0.
		/// </summary>
		[System.Serializable()][com.ms.vjsharp.cor.InnerAttribute()][com.ms.vjsharp.cor.JavaFlags(34)] private class DirectedData
		{
			[com.ms.vjsharp.cor.JavaFlags(0)] public int directedType;
			
			[com.ms.vjsharp.cor.JavaFlags(0)] public com.renvonix.geometry.VectorUV direction;
			
			[com.ms.vjsharp.cor.JavaFlags(0)] public ApplicationGeometryUV geometry;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [com.ms.vjsharp.cor.JavaFlags(32770)] private ApplicationDimensionUV enclosing;
			
			[com.ms.vjsharp.cor.JavaFlags(0)] public DirectedData(ApplicationDimensionUV _enclosing, int directedType, com.renvonix.geometry.VectorUV direction, ApplicationGeometryUV geometry)
			{
				enclosing = _enclosing;
				// Calling GetType on a null reference throws NullReferenceException, so a null
				// enclosing dimension fails at construction.
				if (_enclosing == null)
				{
					_enclosing.GetType();
				}
				this.direction = direction;
				this.directedType = directedType;
				this.geometry = geometry;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(2)] public virtual int getType(com.renvonix.geometry.VectorUV[] direction, ApplicationGeometryUV[] geometry)
			{
				// Types outside 0 to 3 leave both arrays untouched and are still returned.
				switch (directedType)
				{
				
				case 1: 
					
					direction[0] = this.direction;
					break;
				
				case 2: 
				
				case 3: 
					
					geometry[0] = this.geometry;
					break;
				
				case 0: 
					
					
					break;
				}
				return directedType;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(2)] public virtual void setDirectedData(int directedType, com.renvonix.geometry.VectorUV direction, ApplicationGeometryUV geometry)
			{
				this.direction = direction;
				this.directedType = directedType;
				this.geometry = geometry;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][com.ms.vjsharp.cor.JavaFlags(4227077)] public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)] public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		
		/// <summary>
		/// Holds either a point or an ApplicationParameterUV for one geometry, and the type field
		/// records which kind it is.
		/// </summary>
		[System.Serializable()][com.ms.vjsharp.cor.JavaFlags(33)][com.ms.vjsharp.cor.InnerAttribute()] public class HelpData
		{
			/// <summary>
			/// These are instance fields, set to 0 and 1 in every constructor that does not chain
			/// to another, and the type field is compared against them.
			/// </summary>
			public readonly int HELP_PARAMETER_DATA;
			
			public readonly int HELP_POINT_DATA;
			
			private ApplicationGeometryUV geometry;
			
			private ApplicationParameterUV parameter;
			
			private com.renvonix.geometry.PointUV point;
			
			private bool fixedParameter;
			
			private int type;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] [com.ms.vjsharp.cor.JavaFlags(32770)] private ApplicationDimensionUV enclosing;
			
			/// <summary>
			/// Chains to the four-argument constructor with fixedParameter false, then repeats the
			/// enclosing assignment and the null check.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)] public HelpData(ApplicationDimensionUV _enclosing, ApplicationGeometryUV geometry, double parameterValue) : this(_enclosing, geometry, parameterValue, false)
			{
				enclosing = _enclosing;
				if (_enclosing == null)
				{
					_enclosing.GetType();
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)] public HelpData(ApplicationDimensionUV _enclosing, ApplicationGeometryUV geometry, double parameterValue, bool fixedParameter)
			{
				enclosing = _enclosing;
				if (_enclosing == null)
				{
					_enclosing.GetType();
				}
				HELP_PARAMETER_DATA = 0;
				HELP_POINT_DATA = 1;
				this.geometry = geometry;
				// Built with the enclosing dimension's current context, so that context must
				// already be set.
				parameter = new ApplicationParameterUV(_enclosing.context, geometry, _enclosing, parameterValue);
				this.type = HELP_PARAMETER_DATA;
				// Records only the wanted state; parameter.fix is not called until addReference.
				this.fixedParameter = fixedParameter;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)] public HelpData(ApplicationDimensionUV _enclosing, ApplicationGeometryUV geometry, com.renvonix.geometry.PointUV point)
			{
				enclosing = _enclosing;
				if (_enclosing == null)
				{
					_enclosing.GetType();
				}
				HELP_PARAMETER_DATA = 0;
				HELP_POINT_DATA = 1;
				this.geometry = geometry;
				// The parameter stays null, so fixing, unfixing and reference counting do nothing
				// for point data.
				this.point = point;
				this.type = HELP_POINT_DATA;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public void addReference()
			{
				// The parameter is registered before it is fixed; removeReference undoes the two
				// steps in the reverse order.
				if (parameter != null)
				{
					parameter.addReference();
					if (fixedParameter)
					{
						fixHelpParameter();
					}
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public void fixHelpParameter()
			{
				// Point data is left as it is, and its fixed flag stays unchanged.
				if (parameter != null)
				{
					fixedParameter = true;
					parameter.fix();
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public ApplicationGeometryUV getGeometry()
			{
				ApplicationGeometryUV temp;
				temp = this.geometry;
				return temp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public ApplicationParameterUV getHelpParameter()
			{
				ApplicationParameterUV temp;
				temp = parameter;
				return temp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public com.renvonix.geometry.PointUV getHelpPoint()
			{
				com.renvonix.geometry.PointUV temp;
				temp = point;
				return temp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public void internalReApply(com.renvonix.constraint.server.ConstraintContextUV context)
			{
				if (parameter != null)
				{
					parameter.internalReApply(context);
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public bool isHelpParameterData()
			{
				int isParameter;
				// Decided by the type field alone, not by whether a parameter exists.
				if (type != HELP_PARAMETER_DATA)
				{
					isParameter = 0;
				}
				else
				{
					isParameter = 1;
				}
				return isParameter != 0;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public bool isHelpPointData()
			{
				return (type == HELP_POINT_DATA?1:0) != 0;
			}
			
			/// <summary>
			/// Unfixing happens before the reference is dropped, the reverse of addReference.
			/// fixedParameter is kept, so a later addReference on the same instance will fix the
			/// parameter again.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(17)] public void removeReference()
			{
				if (parameter != null)
				{
					if (fixedParameter)
					{
						parameter.unfix();
					}
					parameter.removeReference();
				}
			}
			
			/// <summary>
			/// Replaces the parameter without changing the type or moving any references between
			/// the old and new parameter.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(17)] public void setHelpParameter(ApplicationParameterUV parameter)
			{
				this.parameter = parameter;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public void setHelpParameterValue(double parameterValue)
			{
				// Does nothing for point data, which has no parameter.
				if (parameter != null)
				{
					parameter.setValue(parameterValue);
				}
			}
			
			/// <summary>
			/// Stores the point without changing the type; parameter data given a point still
			/// reports isHelpPointData false.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(17)] public void setHelpPoint(com.renvonix.geometry.PointUV point)
			{
				this.point = point;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(17)] public void unfixHelpParameter()
			{
				// Point data is left alone, like in fixHelpParameter; removeReference keeps the
				// flag set while unfixing, but this method clears it.
				if (parameter != null)
				{
					fixedParameter = false;
					parameter.unfix();
				}
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)][com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)] public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
