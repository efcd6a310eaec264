/*
 * Nested change items of the block definition session, each with an apply step and an unapply
 * step, that move groups of sketch content by a plane transform or swap a B-spline curve's
 * geometry. The three group items move their content by a stored TransformUV on apply and by its
 * inverse on unapply, then post a TRANSFORM modify note through the owning session's observation
 * context. GroupTransformItem sorts its mixed input on the first apply, runs a constraint drag for
 * the figures, and stores the outcome in transform_succeeded, which every later apply and unapply
 * of it checks. The two B-spline items keep both the new and the old curve geometry and restore
 * the old one on unapply only when modification_succeeded shows that the apply took effect.
 */
using System;

namespace com.renvonix.engineering.server
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/engineering/IBlockDefinitionSession;com/renvonix/engineering/server/IBlockDefinitionSessionReplicatedInternal;com/renvonix/engineering/ISketchConstraintSession;com/renvonix/engineering/server/IModifyDimensionSessionInternal;")]
	public abstract partial class BlockDefinitionSession : com.renvonix.net.collaboration.ReplicatingSession, IBlockDefinitionSession, IBlockDefinitionSessionReplicatedInternal, ISketchConstraintSession, IModifyDimensionSessionInternal
	{
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class GroupAnnotationTransformItem : BlockDefinitionSession.BlockTransformationChangeItem
		{
			/// <summary>
			/// Owning session, used to reach its observation context and note parent when the
			/// change is announced.
			/// </summary>
			private BlockDefinitionSession jgl_observable_block_instances;
			/// <summary>
			/// Kept by reference, so the same holders are moved on apply and moved back on unapply;
			/// changes the caller makes to this sequence afterwards are seen here too.
			/// </summary>
			private com.fenvovio.jgl.Sequence annotation_holders;
			private com.renvonix.geometry.TransformUV annotation_transform;
			private bool invert_sketch;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// Every holder is moved before the single note below is posted, so observers get
				// one TRANSFORM note for the whole group rather than one per holder.
				com.fenvovio.jgl.ForwardIterator _enum = annotation_holders.start();
				while (!_enum.atEnd())
				{
					IAnnotationHolder holder = (IAnnotationHolder)_enum.nextElement();
					holder.getAnnotation().applyTransform(annotation_transform, invert_sketch);
				}
				jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undo moves each holder by the inverse of the stored transform; for example, a
				// translation by (5, 0) is undone by one by (-5, 0).
				com.renvonix.geometry.TransformUV inverse_transform = annotation_transform.invert();
				com.fenvovio.jgl.ForwardIterator _enum = annotation_holders.start();
				while (!_enum.atEnd())
				{
					IAnnotationHolder holder = (IAnnotationHolder)_enum.nextElement();
					// The same invert_sketch flag is passed on undo as on apply, so only the
					// transform is reversed.
					holder.getAnnotation().applyTransform(inverse_transform, invert_sketch);
				}
				jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			
			public GroupAnnotationTransformItem(BlockDefinitionSession session, com.fenvovio.jgl.Sequence holders, com.renvonix.geometry.TransformUV transform, bool invertSketch):base(session)
			{
				jgl_observable_block_instances = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				annotation_holders = holders;
				annotation_transform = transform;
				invert_sketch = invertSketch;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public partial class GroupTextTransformItem : BlockDefinitionSession.BlockTransformationChangeItem
		{
			private BlockDefinitionSession jgl_observable_block_instances;
			/// <summary>
			/// Tagged field definitions to move; iterated in the same order on apply and on
			/// unapply.
			/// </summary>
			private com.fenvovio.jgl.Sequence tagged_fields;
			private com.renvonix.geometry.TransformUV tag_transform;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// Moves each tagged field by tag_transform. Unlike GroupTransformItem, there is no constraint
				// check before the move.
				com.fenvovio.jgl.ForwardIterator _enum = tagged_fields.start();
				while (!_enum.atEnd())
				{
					TaggedFieldDefinition tag = (TaggedFieldDefinition)_enum.nextElement();
					tag.applyTansform(tag_transform);
				}
				jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// Undo uses the inverse of tag_transform and then posts the same TRANSFORM note as
				// apply.
				com.renvonix.geometry.TransformUV inverse_transform = tag_transform.invert();
				com.fenvovio.jgl.ForwardIterator _enum = tagged_fields.start();
				while (!_enum.atEnd())
				{
					TaggedFieldDefinition tag = (TaggedFieldDefinition)_enum.nextElement();
					tag.applyTansform(inverse_transform);
				}
				jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			
			public GroupTextTransformItem(BlockDefinitionSession session, com.fenvovio.jgl.Sequence tags, com.renvonix.geometry.TransformUV transform):base(session)
			{
				jgl_observable_block_instances = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				tagged_fields = tags;
				tag_transform = transform;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public partial class GroupTransformItem : BlockDefinitionSession.BlockTransformationChangeItem
		{
			private BlockDefinitionSession jgl_observable_block_instances;
			/// <summary>
			/// Mixed input: primitives, tagged fields, annotation holders, block instances and
			/// loose reference figures, sorted by preProcessGroupTransform.
			/// </summary>
			private com.fenvovio.jgl.Sequence group_items;
			private com.renvonix.geometry.TransformUV group_transform;
			/// <summary>
			/// Passed unchanged to every evaluateDrag call on the constraint context.
			/// </summary>
			private int drag_flags;
			private bool invert_sketch;
			/// <summary>
			/// These three lists are filled on the first apply and reused by every later apply and
			/// unapply, so content is only sorted once.
			/// </summary>
			private com.fenvovio.jgl.Sequence taggedFieldDefinitions;
			private com.fenvovio.jgl.Sequence annotationHolders;
			private com.fenvovio.jgl.Sequence blockInstances;
			/// <summary>
			/// True until the first apply, which is the only time the constraint drag is evaluated.
			/// </summary>
			private bool firstTime;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				BlockDefinitionSession.GroupTransformItem temp_class = this;
				// The first apply sorts the input, checks the drag against the constraints and
				// records the result; later applies only replay the recorded outcome.
				if (firstTime)
				{
					firstTime = false;
					com.fenvovio.jgl.Sequence dongle_geometries = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.Sequence dongle_ref_sets = new com.fenvovio.jgl.Array();
					temp_class.preProcessGroupTransform(group_items, dongle_geometries, dongle_ref_sets);
					com.renvonix.constraint.server.ConstraintContextUV cc = jgl_observable_block_instances.definition.getConstraintContext();
					// Temporary set that gathers the loose free figures so they can be dragged as
					// one set next to the primitive sets; it is emptied and removed again once the
					// check is done.
					com.renvonix.constraint.server.ReferenceSetUV test_ref_set = cc.newReferenceSet();
                    dongle_ref_sets.add(test_ref_set);
					bool constraints_satisfied = true;
					test_ref_set.includeFigures(dongle_geometries);
					// The context is reset before the drags are evaluated.
					cc.reset();
					com.fenvovio.jgl.ForwardIterator _enum = dongle_ref_sets.start();
					while (!_enum.atEnd())
					{
						com.renvonix.constraint.server.ReferenceSetUV test_set = (com.renvonix.constraint.server.ReferenceSetUV)_enum.nextElement();
						// Empty sets are skipped; for example, when the group has no loose
						// figures, the temporary set is never dragged.
						if (!test_set.getIncludedFigures().isEmpty())
						{
							// The right side of &= is always evaluated, so every non-empty set is
							// dragged even after an earlier one has failed, and a single failure
							// makes the whole result false.
							constraints_satisfied &= cc.evaluateDrag(test_set, group_transform, drag_flags, 1);
						}
					}
					bool dongle_status = true;
					_enum = dongle_ref_sets.start();
					while (!_enum.atEnd())
					{
						com.renvonix.constraint.server.ReferenceSetUV ref_set = (com.renvonix.constraint.server.ReferenceSetUV)_enum.nextElement();
						// A non-empty set with geometry status type 0 also fails the group; the
						// search stops at the first such set.
						if (!ref_set.getIncludedFigures().isEmpty() && (jgl_observable_block_instances.getGeometryStatusType(ref_set) == 0))
						{
							dongle_status = false;
							break;
						}
					}
					// On failure the evaluation is undone with the same count passed to
					// evaluateDrag, and the tagged fields, annotations and block instances are
					// left where they were.
					if (!constraints_satisfied || !dongle_status)
					{
						transform_succeeded = false;
						cc.undoEvaluation(1);
					}
					else
					{
						transform_succeeded = true;
						// These items are moved only after the constraint drag has been accepted.
						temp_class.transformTaggedFieldDefs(group_transform);
						temp_class.transformAnnotations(group_transform);
						temp_class.transformBlockInstances(group_transform);
					}
					// The temporary set is cleaned up on both outcomes, so it never stays in the
					// constraint context.
					test_ref_set.removeAllIncludedFigures();
					cc.removeReferenceFigure(test_ref_set);
				}
				else
				{
					// Redo path: the sorted lists from the first apply are moved again only if
					// that first attempt succeeded.
					if (transform_succeeded)
					{
						temp_class.transformTaggedFieldDefs(group_transform);
						temp_class.transformAnnotations(group_transform);
						temp_class.transformBlockInstances(group_transform);
					}
				}
				// No note is posted for a rejected transform, because nothing was moved.
				if (transform_succeeded)
					jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				BlockDefinitionSession.GroupTransformItem temp_class = this;
				// Only the three lists filled by preProcessGroupTransform are moved back here, by
				// the inverse of group_transform.
				if (transform_succeeded)
				{
					com.renvonix.geometry.TransformUV inverse_transform = group_transform.invert();
					temp_class.transformTaggedFieldDefs(inverse_transform);
					temp_class.transformAnnotations(inverse_transform);
					temp_class.transformBlockInstances(inverse_transform);
					jgl_observable_block_instances.getObservationContext().newModifyNote(null, jgl_observable_block_instances.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
				}
				return null;
			}
			
			/// <summary>
			/// Sorts the input into the three member lists, the free figures to drag and the
			/// reference sets to drag; the lists are cleared first so a second call does not
			/// duplicate entries.
			/// </summary>
			private void  preProcessGroupTransform(com.fenvovio.jgl.Sequence primitives, com.fenvovio.jgl.Sequence geometries, com.fenvovio.jgl.Sequence referenceSets)
			{
				((com.fenvovio.jgl.Container) this.taggedFieldDefinitions).clear();
				((com.fenvovio.jgl.Container) this.annotationHolders).clear();
				((com.fenvovio.jgl.Container) this.blockInstances).clear();
				com.fenvovio.jgl.ForwardIterator _enum = (com.fenvovio.jgl.ForwardIterator) ((com.fenvovio.jgl.Container) primitives).start();
				while (!((com.fenvovio.jgl.InputIterator) _enum).atEnd())
				{
					System.Object item = _enum.nextElement();
					if (item is BlockPrimitive)
					{
						BlockPrimitive prim = (BlockPrimitive) item;
						// Pattern and text primitives are dragged through their whole reference
						// set, added when it is not fixed and not already listed.
						if (prim is BlockPatternPrimitive || prim is TextPrimitive)
						{
							com.renvonix.constraint.server.ReferenceSetUV drag_set = jgl_observable_block_instances.getReferenceSet(prim);
							if (!drag_set.isFixed() && !referenceSets.contains(drag_set))
							{
                                referenceSets.add(drag_set);
							}
						}
						else
						{
							// Other primitives add each of their reference figures that is not an
							// axis, not fixed and not listed yet.
							com.fenvovio.jgl.ForwardIterator _enum1 = prim.getReferenceFigures().start();
							while (!_enum1.atEnd())
							{
								System.Object geometry = _enum1.nextElement();
								// Each figure is cast to IReferenceFigureUV, so every non-axis
								// figure a primitive returns must be of that type.
								if (!(geometry is com.renvonix.constraint.IReferenceAxisUV) && !geometries.contains(geometry) && !((com.renvonix.constraint.IReferenceFigureUV) geometry).isFixed())
								{
                                    geometries.add(geometry);
								}
							}
						}
					}
					else if (item is TaggedFieldDefinition)
					{
						((com.fenvovio.jgl.Container) this.taggedFieldDefinitions).add(item);
					}
					else if (item is IAnnotationHolder)
					{
						((com.fenvovio.jgl.Container) this.annotationHolders).add(item);
					}
					else if (item is BlockInstance)
					{
						((com.fenvovio.jgl.Container) this.blockInstances).add(item);
					}
					else if (item is com.renvonix.constraint.server.ReferenceFigureUV)
					{
						// A loose figure is added only when it is free and not listed yet; items
						// of any type not tested above are ignored.
						com.renvonix.constraint.server.ReferenceFigureUV geometry = (com.renvonix.constraint.server.ReferenceFigureUV) item;
						if (!geometry.isFixed() && !geometries.contains(geometry))
						{
                            geometries.add(geometry);
							// If a free figure belongs to a pattern or text primitive, the figure
							// is dragged through that primitive's reference set instead of on its
							// own. The primitive's set is added even when it is fixed, and it is
							// added only once.
							com.fenvovio.jgl.Sequence dragable_prims = jgl_observable_block_instances.findPrimitivesRelatedTo(geometry);
							com.fenvovio.jgl.ForwardIterator _enum1 = dragable_prims.start();
							while (!_enum1.atEnd())
							{
								BlockPrimitive dragable_prim = (BlockPrimitive)_enum1.nextElement();
								if (dragable_prim is BlockPatternPrimitive || dragable_prim is TextPrimitive)
								{
									// Example: a free figure belonging to a text primitive ends up
									// outside geometries, and that primitive's set appears once in
									// referenceSets.
									geometries.remove(geometry);
									com.renvonix.constraint.server.ReferenceSetUV prim_set = jgl_observable_block_instances.getReferenceSet(dragable_prim);
									if (!referenceSets.contains(prim_set))
									{
                                        referenceSets.add(prim_set);
									}
								}
							}
						}
					}
				}
			}
			
			/// <summary>
			/// Called with group_transform on apply and with its inverse on unapply.
			/// </summary>
			private void  transformTaggedFieldDefs(com.renvonix.geometry.TransformUV transform)
			{
				com.fenvovio.jgl.ForwardIterator _enum = (com.fenvovio.jgl.ForwardIterator) ((com.fenvovio.jgl.Container) this.taggedFieldDefinitions).start();
				while (!((com.fenvovio.jgl.InputIterator) _enum).atEnd())
				{
					TaggedFieldDefinition tag = (TaggedFieldDefinition)_enum.nextElement();
					tag.applyTansform(transform);
				}
			}
			
			/// <summary>
			/// Uses the annotation holders found during sorting, not the raw input list.
			/// </summary>
			private void  transformAnnotations(com.renvonix.geometry.TransformUV transform)
			{
				com.fenvovio.jgl.ForwardIterator _enum = (com.fenvovio.jgl.ForwardIterator) ((com.fenvovio.jgl.Container) this.annotationHolders).start();
				while (!((com.fenvovio.jgl.InputIterator) _enum).atEnd())
				{
					IAnnotationHolder holder = (IAnnotationHolder)_enum.nextElement();
					// Passes invert_sketch through to each annotation's transform, the same way
					// the GroupAnnotationTransformItem step does.
					holder.getAnnotation().applyTransform(transform, invert_sketch);
				}
			}
			
			/// <summary>
			/// Moves each block instance gathered during sorting by the given transform.
			/// </summary>
			private void  transformBlockInstances(com.renvonix.geometry.TransformUV transform)
			{
				com.fenvovio.jgl.ForwardIterator _enum = (com.fenvovio.jgl.ForwardIterator) ((com.fenvovio.jgl.Container) this.blockInstances).start();
				while (!((com.fenvovio.jgl.InputIterator) _enum).atEnd())
				{
					BlockInstance blk_inst = (BlockInstance)_enum.nextElement();
					blk_inst.applyTansform(transform);
				}
			}
			
			/// <summary>
			/// The three lists start empty and firstTime starts true, so the first apply both sorts
			/// the input and checks the constraints.
			/// </summary>
			public GroupTransformItem(BlockDefinitionSession session, com.fenvovio.jgl.Sequence items, com.renvonix.geometry.TransformUV transform, int dragFlags, bool invertSketch):base(session)
			{
				jgl_observable_block_instances = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				group_items = items;
				group_transform = transform;
				drag_flags = dragFlags;
				invert_sketch = invertSketch;
				// Fresh arrays, so this item never shares its lists with another item.
				this.taggedFieldDefinitions = new com.fenvovio.jgl.Array();
				this.annotationHolders = new com.fenvovio.jgl.Array();
				this.blockInstances = new com.fenvovio.jgl.Array();
				this.firstTime = true;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public partial class ModifyBSplineDependentItem : BlockDefinitionSession.BSplineModificationChangeItem
		{
			private BlockDefinitionSession jgl_observable_block_instances;
			private com.renvonix.constraint.server.ConstraintContextUV constraint_context;
			private com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline_curve;
			private com.renvonix.geometry.BSplineCurveUV new_geometry;
			private com.renvonix.geometry.BSplineCurveUV old_geometry;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				// The result is stored so unapply knows whether there is anything to restore; no
				// observation note is posted by this item.
				modification_succeeded = constraint_context.modifyBSplineGeometry(bspline_curve, new_geometry);
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				// When the apply failed, the curve was left unchanged, so the old geometry is not
				// written back.
				if (modification_succeeded)
				{
					constraint_context.modifyBSplineGeometry(bspline_curve, old_geometry);
				}
				return null;
			}
			
			public ModifyBSplineDependentItem(BlockDefinitionSession session, com.renvonix.constraint.server.ConstraintContextUV context, com.renvonix.constraint.server.ReferenceBSplineCurveUV curve, com.renvonix.geometry.BSplineCurveUV newGeometry, com.renvonix.geometry.BSplineCurveUV oldGeometry):base(session)
			{
				jgl_observable_block_instances = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				constraint_context = context;
				bspline_curve = curve;
				new_geometry = newGeometry;
				old_geometry = oldGeometry;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute()]
		public partial class ModifyBSplineGeometryItem : BlockDefinitionSession.BSplineModificationChangeItem
		{
			private BlockDefinitionSession jgl_observable_block_instances;
			/// <summary>
			/// Chooses which modifyBSplineGeometry overload is used, on both apply and unapply.
			/// </summary>
			private bool fix_tangentcy;
			private com.renvonix.constraint.server.ConstraintContextUV constraint_context;
			private com.renvonix.constraint.server.ReferenceBSplineCurveUV bspline_curve;
			private com.renvonix.geometry.BSplineCurveUV new_geometry;
			private BlockPrimitive modified_primitive;
			private com.renvonix.geometry.BSplineCurveUV old_geometry;
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementApply()
			{
				if (fix_tangentcy)
				{
					// With fix_tangentcy the three-argument overload is called with 2; otherwise
					// the two-argument form is used.
					modification_succeeded = constraint_context.modifyBSplineGeometry(bspline_curve, new_geometry, 2);
				}
				else
				{
					modification_succeeded = constraint_context.modifyBSplineGeometry(bspline_curve, new_geometry);
				}
				// The modify note for the primitive is posted even when the modification failed.
				jgl_observable_block_instances.getObservationContext().newModifyNote(modified_primitive, jgl_observable_block_instances.getObservationNoteParent());
				return null;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override object implementUnapply()
			{
				if (modification_succeeded)
				{
					if (fix_tangentcy)
					{
						// Undo uses the same overload as apply, and in the fixed-tangency case the
						// curve's rigidity is then set to 0.
						constraint_context.modifyBSplineGeometry(bspline_curve, old_geometry, 2);
						constraint_context.modifyBsplineRigidity(bspline_curve, 0);
					}
					else
					{
						constraint_context.modifyBSplineGeometry(bspline_curve, old_geometry);
					}
					// Unlike apply, the undo posts its note only when a restore actually happened.
					jgl_observable_block_instances.getObservationContext().newModifyNote(modified_primitive, jgl_observable_block_instances.getObservationNoteParent());
				}
				return null;
			}
			
			public ModifyBSplineGeometryItem(BlockDefinitionSession session, bool fixTangency, com.renvonix.constraint.server.ConstraintContextUV context, com.renvonix.constraint.server.ReferenceBSplineCurveUV curve, com.renvonix.geometry.BSplineCurveUV newGeometry, BlockPrimitive primitive, com.renvonix.geometry.BSplineCurveUV oldGeometry):base(session)
			{
				jgl_observable_block_instances = session;
				if (session == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(session);
				}
				// The old geometry must be the curve's state before apply, since unapply writes it
				// back as it is.
				fix_tangentcy = fixTangency;
				constraint_context = context;
				bspline_curve = curve;
				new_geometry = newGeometry;
				modified_primitive = primitive;
				old_geometry = oldGeometry;
			}
		}
	}
}
