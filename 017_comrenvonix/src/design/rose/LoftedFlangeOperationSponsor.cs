/*
 * Handles the lofted flange operation on top of the BooleanOperationSponsor base. Export lets the
 * base write its part, then adds the transitions as an aggregate of references to loftedTransition
 * entities, the reverse-thickness flag and the k-factor parameter. Import reads the transitions
 * back in order, requires each to resolve to a LoftedTransition, and builds the operation in the
 * DesignWorkspace sponsor's current import workspace. TransitionAggregateFunction keeps a link to
 * its sponsor so that each transition can be exported as a referenced entity.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics.server;
using com.renvonix.rose;
using com.renvonix.topology;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.design.rose
{
	public class LoftedFlangeOperationSponsor : BooleanOperationSponsor
	{
		public LoftedFlangeOperationSponsor(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LoftedFlangeOperation)), "LoftedFlangeOperation")
		{
		}
		public override void exportObject(RoseObject entity, object source)
		{
			base.exportObject(entity, source);
			LoftedFlangeOperation loftedFlangeOperation = (LoftedFlangeOperation)source;
			// Each transition passes through TransitionAggregateFunction, which rejects anything
			// that is not a LoftedTransition.
			RoseAggregate roseAggregate = this.newExportAggregate("loftedTransition", loftedFlangeOperation.getTransitions(),new LoftedFlangeOperationSponsor.TransitionAggregateFunction(this));
			entity.putAggregate(roseAggregate, "transitions");
			entity.putBoolean(loftedFlangeOperation.getReverseThickness(), "reverseThickness");
			entity.putObject(this.getExportObject(loftedFlangeOperation.getKFactor()), "kFactor");
		}
		public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator @operator)
		{
			RoseAggregate aggregate = entity.getAggregate("transitions");
			int transitionCount = aggregate.getCount();
			Sequence sequence = new com.fenvovio.jgl.Array();
			for (int i = 0; i < transitionCount; i++)
			{
				RoseObject @object = aggregate.getObject(i);
				object importObject = this.getImportObject(@object);
				// A null result is printed to standard output and is then rejected by the type
				// check below, because null is not a LoftedTransition.
				if (importObject == null)
				{
					java.lang.System.@out.println("target is null");
				}
				if (importObject is LoftedTransition)
				{
					sequence.add(importObject);
				}
				else
				{
					// This message names only the sponsor class, not the object that was found.
					throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT"), false);
				}
			}
			bool reverseThickness = entity.getBoolean("reverseThickness");
			DoubleParameter kFactor = (DoubleParameter)this.getImportObject(entity.getObject("kFactor"));
			DesignWorkspaceSponsor conversionSponsor = (DesignWorkspaceSponsor)this.getConversionSponsor("DesignWorkspace");
			DesignWorkspace currentImportWorkspace = conversionSponsor.getCurrentImportWorkspace();
			// The transitions keep the order of the stored aggregate.
			return new LoftedFlangeOperation(currentImportWorkspace, sequence, reverseThickness, kFactor);
		}
		public class TransitionAggregateFunction : AggregateFunction
		{
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private LoftedFlangeOperationSponsor sponsor;
			public override void executeAggregate(RoseAggregate aggregate, object source)
			{
				if (source is LoftedTransition)
				{
					// The sponsor's getExportObject supplies the entity for the transition, and
					// that entity is what the aggregate stores.
					aggregate.addObject(this.sponsor.getExportObject(source));
				}
				else
				{
					throw new RoseException(ObjectImpl.getClass(this).getName() + com.renvonix.executive.locale.LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((source != null) ? ObjectImpl.getClass(source).getName() : com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NULL_CLASS")), false);
				}
			}
            public TransitionAggregateFunction(LoftedFlangeOperationSponsor sponsor) : base()
            {
                this.sponsor = sponsor;
                if (sponsor == null)
                {
                    ObjectImpl.getClass(sponsor);
                }
            }
		}
	}
}
