/*
 * Inside BlockListener, supplies a styled-frame specializer for tagged fields and declares a
 * callback type over block sub-scenes. The specializer reads its line style from an object's
 * header properties. On both initialize and update it pushes the owning listener's arrow scale
 * into the frame before refreshing it.
 */
using System.ComponentModel;
using System.ComponentModel.Design;



using com.ms.vjsharp.lang;

namespace com.renvonix.engineering.app
{
	public abstract partial class BlockListener : PropertyAnnotationListener, com.renvonix.engineering.ui.ISketchListener
	{
		[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
		public class TaggedFieldStyleSpecializer : com.renvonix.ui.directX.StyledFrameSpecializer
		{
			[com.ms.vjsharp.cor.JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private BlockListener owner;
			public override com.renvonix.geometry.LineStyle getLineStyle(object @object)
			{
				// The object must implement IHeaderPropertiesOwner; any other object makes this
				// cast throw InvalidCastException.
				com.renvonix.engineering.IHeaderPropertiesOwner headerOwner=(com.renvonix.engineering.IHeaderPropertiesOwner) (@object);
				EntityHeaderProperties properties=headerOwner.getHeaderProperties();
				return properties.getLineStyle(owner.getEntityLayerManager());
			}
			public override void  initialize(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				// Initialization and later updates share one path, so a new frame gets the same
				// settings as a refreshed one.
				update(frame, @object);
			}
			public override void  update(com.renvonix.ui.directX.FrameAdapter frame, object @object)
			{
				com.renvonix.engineering.ui.TaggedFieldAdapter adapter=(com.renvonix.engineering.ui.TaggedFieldAdapter) (frame);
				adapter.setDefaultMeshID(33554432);
				adapter.setBlockDefinitionScaleFactor(owner.arrowScaleFactor);
				// Called last, after the mesh id and scale have been set on the adapter.
				adapter.updateSource();
			}
			public TaggedFieldStyleSpecializer(BlockListener listener)
			{
				owner = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaInterface, com.ms.vjsharp.cor.JavaFlags(1544|2)]
		internal interface IBlockSubSceneFunction
		{
			void  execute(BlockListener.BlockSubScene subScene);
		}
	}
}
