/*
 * Decides how an endpoint primitive is removed from a block definition session, based on whether
 * any block dimension still uses the point. If a dimension starts or ends at the point, only the
 * dependent point is removed; otherwise the point is removed together with its constraints.
 * Subclasses reach the session given at construction through getSession.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.utils;
using java.lang;
using com.fenvovio.jgl;

using java.util;

namespace com.renvonix.engineering.server
{
	public abstract class CornerConsort {
		private BlockDefinitionSession session;

		public CornerConsort(BlockDefinitionSession session) {
			this.session = session;
		}

		public virtual BlockDefinitionSession getSession() {
			return this.session;
		}

		public virtual void prepareEndPoint(IPointHolderUV pointHolder, BlockPrimitive pointPrimitive) {
			bool removePrimitive = true;
			Sequence dims = session.getBlockDefinition().getDimensions();
            Enumeration dimensionsEnum = dims.start();
            while (!((InputIterator)dimensionsEnum).atEnd())
            {
                DimensionUV dimension = ((BlockDimension)dimensionsEnum.nextElement()).getDimension();
                // A match on either the start or the end holder is enough, so the loop stops at
                // the first dimension that references the point. Null holders are skipped.
                if (dimension.getStartHolder() != null && dimension.getStartHolder().getPoint().Equals(pointHolder.getPoint())) {
					removePrimitive = false;
					break;
				}
				if (dimension.getEndHolder() != null && dimension.getEndHolder().getPoint().Equals(pointHolder.getPoint())) {
					removePrimitive = false;
					break;
				}
			}
			if (removePrimitive) {
				session.recordRemoveDependentPointAndConstraints(pointHolder, pointPrimitive);
			} else {
				session.recordRemoveDependentPoint(pointPrimitive.getReferencePointLocal(pointHolder.getPoint()), pointHolder);
			}
		}
	}
}
