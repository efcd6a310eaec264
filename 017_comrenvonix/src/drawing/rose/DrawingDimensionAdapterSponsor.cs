#region

using System;
using com.renvonix.drawing.rose;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;
using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.repository;
using com.ms.vjsharp.cor;

#endregion

namespace com.renvonix.drawing.rose
{
    /// <summary> 
    /// ConversionSponsor for the DrawingDimensionAdapter object
    /// </summary>
    public class DrawingDimensionAdapterSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public DrawingDimensionAdapterSponsor(STEPConverter converter)
              : base(converter, java.lang.Class.FromType(typeof(DrawingDimensionAdapter)), "DrawingDimensionAdapter")
        {
        }

        /// Exports the DrawingDimensionAdapter object to a temporary format for Rose.
        /// A Guid that identifies a DrawingDimensionAdapter is a String in the rose file
        /// 
        /// The DrawingView that owns this DrawingDimensionAdapter is stored in the rose file
        /// 
        ///             Rosetta file's entity to store information in
        /// 
        ///             The DrawingDimensionAdapter associated with a design
        ///             entity
        [JavaFlags(20)]
        public sealed override void exportObject(RoseObject entity, System.Object source)
        {
             DrawingDimensionAdapter owner = (DrawingDimensionAdapter)source;
            // The Guid is stored as text and parsed back with the utils Guid constructor on
            // import.
            entity.putString(owner.getGuid().ToString(), "guid");
            entity.putObject(getExportObject(owner.getDisplayingView()), "drawingView");
            entity.putBoolean(owner.isNew(), "isNew");
        }

        /// Imports the DrawingDimensionAdapter object from a temporary format
        /// A Guid that identifies a DrawingDimensionAdapter is a String in the rose file
        /// 
        /// The DrawingView that owns this DrawingDimensionAdapter is stored in the rose file
        /// 
        /// <param name="entity"> Rosetta file's entity to import the
        /// DrawingDimensionAdapter object from</param>
        /// <returns> a DrawingDimensionAdapter object containing the necessary information to construct
        /// that view </returns>
        /// 
        [JavaFlags(20)]
        public sealed override System.Object importObject(RoseObject entity)
        {
            System.String guidString = entity.getString("guid");
			 DrawingDimensionAdapter importDimensionAdapter;
            // A null or empty guid yields a null adapter, so callers must expect null from
            // importObject.
            if (guidString != null && guidString.Length > 0)
            {
                importDimensionAdapter = new DrawingDimensionAdapter(new com.renvonix.utils.Guid(guidString), entity.getBoolean("isNew"));
                // The displaying view is resolved through the import map, giving the same instance
                // as the view imported from that entity.
                importDimensionAdapter.setDisplayingView((DrawingView)getImportObject(entity.getObject("drawingView")));
            }
            else
            {
                importDimensionAdapter = null;
            }
            return importDimensionAdapter;
        }
    }
}
