/*
 * Manages named view orientations, each stored as a name paired with a transform and an optional
 * zoom extent. Lookups search three sources in a fixed order. First comes a built-in table of
 * views, then custom views stored in the workspace's "Orientations" property. Last, but only in a
 * design boolean context, come views read from that property on the owner of the last edited
 * design. addOrientation and removeOrientation build a new custom array in orientations and
 * commit; setProperties writes that array to the profile and clears it. Entries are found either
 * by name, through the two nested predicates, or by transform within float precision together with
 * compatible extents.
 */
using System;
using System.ComponentModel;

using com.renvonix.engineering;
using com.renvonix.engineering.client;

using com.renvonix.server;
using com.renvonix.utils;
using com.fenvovio.jgl.predicates;
using com.fenvovio.jgl.algorithms;


using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.geometry;
using com.renvonix.topology;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.design.client
{
	public sealed class CustomOrientationMediator: EngineeringPropertiesMediator
	{
		public const string BACK_VIEW = @"BACK";
		public const string BOTTOM_LEFT_VIEW = @"BOTTOM_LEFT";
		public const string BOTTOM_RIGHT_VIEW = @"BOTTOM_RIGHT";
		public const string BOTTOM_VIEW = @"BOTTOM";
		public const string DIMETRIC_VIEW = @"DIMETRIC";
		public const string FRONT_VIEW = @"FRONT";
		public const string ISOMETRIC_VIEW = @"ISOMETRIC";
		public const string LEFT_VIEW = @"LEFT";
		public const string RIGHT_VIEW = @"RIGHT";
		public const string TOP_LEFT_VIEW = @"TOP_LEFT";
		public const string TOP_RIGHT_VIEW = @"TOP_RIGHT";
		public const string TOP_VIEW = @"TOP";
		// The built-in views, each zoomed to fit (no extent): the scene turned so that the named side faces the viewer (+Z)
		// with +Y up, as the front view shows the XY plane; isometric and dimetric look from the front, right and top.
		private static Sequence defaultOrientations = new Array(new object[] {
			new NameValuePair(FRONT_VIEW, new Pair(TransformXYZ.IDENTITY_TRANSFORM, null)),
			new NameValuePair(BACK_VIEW, new Pair(TransformXYZ.newRotationAboutY(AngleUV.fromDegrees(180)), null)),
			new NameValuePair(LEFT_VIEW, new Pair(TransformXYZ.newRotationAboutY(AngleUV.fromDegrees(90)), null)),
			new NameValuePair(RIGHT_VIEW, new Pair(TransformXYZ.newRotationAboutY(AngleUV.fromDegrees(-90)), null)),
			new NameValuePair(TOP_VIEW, new Pair(TransformXYZ.newRotationAboutX(AngleUV.fromDegrees(90)), null)),
			new NameValuePair(BOTTOM_VIEW, new Pair(TransformXYZ.newRotationAboutX(AngleUV.fromDegrees(-90)), null)),
			new NameValuePair(ISOMETRIC_VIEW, new Pair(TransformXYZ.newRotationAboutY(AngleUV.fromDegrees(-45)).multiply(TransformXYZ.newRotationAboutX(AngleUV.fromRadians(Math.Asin(Math.Sqrt(1.0 / 3))))), null)),
			new NameValuePair(DIMETRIC_VIEW, new Pair(TransformXYZ.newRotationAboutY(AngleUV.fromRadians(-Math.Acos(Math.Sqrt(7.0 / 8)))).multiply(TransformXYZ.newRotationAboutX(AngleUV.fromRadians(Math.Asin(1.0 / 3)))), null)) });
		/// <summary>
		/// Pending custom list waiting to be written by setProperties; null when nothing is
		/// pending.
		/// </summary>
		private NameValuePair[] orientations;
		private NameValuePair[] parentOrientations;
		private TransformXYZ selectedTransform;
		public CustomOrientationMediator(DesignContext context): base(context)
		{
			this.selectedTransform = TransformXYZ.IDENTITY_TRANSFORM;
		}
		/// <summary>
		/// Duplicates are detected by transform and extents only, not by name. Returns false and
		/// changes nothing when an equal custom view exists. Otherwise the old custom entries are
		/// copied into an array one longer, and the new entry fills the last slot. For example, two
		/// stored views give a three-element array with the new view at index 2.
		/// </summary>
		public bool addOrientation(string name, TransformXYZ orientation, ExtentUV zoomExtents)
		{
			if (findCustomOrientation(orientation, zoomExtents) == null) {
				Sequence oldOrientations = getCustomOrientations();
				if (oldOrientations == null) {
					this.orientations = new NameValuePair[1];
				}
				else {
					int size = oldOrientations.size();
					this.orientations = new NameValuePair[size + 1];
					for (int i = 0; i < size; i++) {
						this.orientations[i] = (NameValuePair)oldOrientations.at(i);
					}
				}
				this.orientations[this.orientations.Length - 1] = new NameValuePair(name, new Pair(orientation, zoomExtents));
				// Commits with the new array staged in orientations.
				base.commitPendingChanges();
				return true;
			}
			return false;
		}
		public string findDefaultOrientation(TransformXYZ orientation)
		{
			// Built-in views carry no extent, so only the transform decides a match against them.
			return findOrientation(CustomOrientationMediator.defaultOrientations, orientation, null);
		}
		public string findCustomOrientation(TransformXYZ orientation, ExtentUV zoomExtents)
		{
			return findOrientation(getCustomOrientations(), orientation, zoomExtents);
		}
		public string findParentOrientation(TransformXYZ orientation, ExtentUV zoomExtents)
		{
			return findOrientation(getParentOrientations(), orientation, zoomExtents);
		}
		/// <summary>
		/// First match wins: built-in, then custom, then parent. A transform equal to a built-in
		/// view therefore returns the built-in name even if a custom view has the same transform.
		/// </summary>
		public string findOrientation(TransformXYZ orientation, ExtentUV zoomExtents)
		{
			string orientationName = findDefaultOrientation(orientation);
			if (orientationName == null) {
				orientationName = findCustomOrientation(orientation, zoomExtents);
			}
			if (orientationName == null) {
				orientationName = findParentOrientation(orientation, zoomExtents);
			}
			return orientationName;
		}
		/// <summary>
		/// Result order is built-in views, then parent views, then custom views. A parent view is
		/// left out when a built-in or custom view already uses its name.
		/// </summary>
		public Sequence getAllOrientations()
		{
			Sequence customDefinitions = getCustomOrientations();
			Array result = new Array();
			Copying.copy(CustomOrientationMediator.defaultOrientations, result);
			Sequence parentDefinitions = getParentOrientations();
			if (parentDefinitions != null) {
				ForwardIterator parentIndex = parentDefinitions.start();
				while (parentIndex.atEnd() == false) {
					// nextElement advances the iterator before the name check, so continue moves
					// on to the next entry.
					NameValuePair orientation = (NameValuePair) parentIndex.nextElement();
					if ((isDefaultOrientation(orientation.getName()) == true) || (isCustomOrientation(orientation.getName()) == true)) {
						continue;
					}
					result.add(orientation);
				}
			}
			if (customDefinitions != null) {
				ForwardIterator index = customDefinitions.start();
				while (index.atEnd() == false) {
					result.add(index.nextElement());
				}
			}
			return result;
		}
		public Sequence getCustomOrientations()
		{
			// Returns null rather than an empty sequence when no custom views are stored, and
			// callers test for null.
			NameValuePair[] customPairs = (NameValuePair[])getWorkspaceProperty("Orientations");
			return (customPairs == null) ? null : new Array(customPairs);
		}
		public Sequence getParentOrientations()
		{
			// Parent views are read only when the engineering context is a DesignContext in design
			// boolean mode; otherwise the result is null.
			bool booleanContext = true;
			Sequence parentDefinitions = null;
			if (getEngineeringContext() is DesignContext) {
				DesignContext context = (DesignContext)getEngineeringContext();
				if (context.getIsDesignBooleanContext() == booleanContext) {
					// Read from the owner of the last edited design, under the same "Orientations"
					// key used for custom views.
					object rawParentProperties = context.getLastEditedDesign().getDesign().getOwner().getProperty("Orientations");
					if (rawParentProperties != null) {
						parentDefinitions = new Array((NameValuePair[])rawParentProperties);
					}
				}
			}
			return parentDefinitions;
		}
		/// <summary>
		/// Returns the (transform, extent) pair for a name, searching built-in, custom and parent
		/// views in that order; null when no source has the name. Built-in pairs have a null
		/// extent.
		/// </summary>
		public Pair getOrientation(string name)
		{
			Pair entry = findOrientationPair(defaultOrientations, name);
			if (entry == null) {
				entry = findOrientationPair(getCustomOrientations(), name);
			}
			if (entry == null) {
				entry = findOrientationPair(getParentOrientations(), name);
			}
			return entry;
		}
		public bool isDefaultOrientation(string name)
		{
			return (findOrientationPair(defaultOrientations, name) != null);
		}
		public bool isCustomOrientation(string name)
		{
			return (findOrientationPair(getCustomOrientations(), name) != null);
		}
		public bool isParentOrientation(string name)
		{
			return (findOrientationPair(getParentOrientations(), name) != null);
		}
		public bool isOrientation(string name)
		{
			return ((isDefaultOrientation(name) || (findOrientationPair(getCustomOrientations(), name) != null)) || (findOrientationPair(getParentOrientations(), name) != null));
		}
		public void removeOrientation(string name)
		{
			// Only the detected entry with that name is removed. When none matches, nothing is
			// staged or committed.
			Array orientations = (Array) getCustomOrientations();
			if (orientations != null) {
				UnaryPredicate namePredicate = new RemovalNamePredicate(this, name);
				object detectedOrientation = Finding.detect(orientations, namePredicate);
				if (detectedOrientation != null) {
					orientations.remove(detectedOrientation);
					// The remaining entries are copied into a fresh array that becomes the staged
					// list; removing one of three views stages two.
					this.orientations = new NameValuePair[orientations.size()];
					orientations.copyTo(this.orientations);
					base.commitPendingChanges();
				}
			}
		}
		public override void setProperties(Profile properties)
		{
			// Writes only when a list is staged and always clears the staged list afterwards, so
			// each staged list is written once.
			if (this.orientations != null) {
				properties.setValue("Orientations", (object) this.orientations);
			}
			this.orientations = null;
		}
		public override void updateProperties()
		{
		}
		[JavaFlags(4)]
		public override void setPrefixedProperties(Profile properties, string prefix)
		{
		}
		/// <summary>
		/// An entry matches when its transform equals the given one within float precision and the
		/// extents agree, where a null extent on either side matches any extent. For example, a
		/// search with extent E finds an entry stored with a null extent, but not one stored with a
		/// different extent F. A null collection yields null.
		/// </summary>
		private string findOrientation(Sequence collection, TransformXYZ orientation, ExtentUV zoomExtents)
		{
			if (collection != null) {
				ForwardIterator index = collection.start();
				while (index.atEnd() == false) {
					NameValuePair entry = (NameValuePair) index.nextElement();
					Pair pair = (Pair) entry.getValue();
					if (orientation.equalsFloatPrecision((TransformXYZ) pair.first)) {
						if ((zoomExtents == null) || (pair.second == null) || zoomExtents.Equals(pair.second)) {
							return entry.getName();
						}
					}
				}
			}
			return null;
		}
		private Pair findOrientationPair(Sequence collection, string name)
		{
			if (collection == null) {
				return null;
			}
			UnaryPredicate namePredicate = new LookupNamePredicate(this, name);
			object detectedOrientation = Finding.detect(collection, namePredicate);
			return detectedOrientation != null ? (Pair) ((NameValuePair) detectedOrientation).getValue() : null;
		}
		public void setSelectedTransform(TransformXYZ transform)
		{
			this.selectedTransform = transform;
		}
		public TransformXYZ getSelectedTransform()
		{
			return this.selectedTransform;
		}
		/// <summary>
		/// Name-equality predicate passed to Finding.detect by removeOrientation to pick the entry
		/// to drop.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[JavaFlags(32), InnerAttribute()]
		public class RemovalNamePredicate: UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private CustomOrientationMediator owner;
			[JavaFlags(16)]
			public readonly string targetName;
			public virtual bool execute(object @object)
			{
				// Every element searched must be a NameValuePair, or the cast throws.
				return StringImpl.equals(((NameValuePair) @object).getName(), (object) this.targetName);
			}
			public RemovalNamePredicate(CustomOrientationMediator mediator, string name)
			{
				this.owner = mediator;
				if (mediator == null) {
					ObjectImpl.getClass(mediator);
				}
				this.targetName = name;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object @object = base.MemberwiseClone();
				return @object;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				string @string = ObjectImpl.jloToString(this);
				return @string;
			}
		}
		/// <summary>
		/// Same name-equality test as RemovalNamePredicate, used by findOrientationPair for
		/// lookups.
		/// </summary>
		[JavaFlags(32), InnerAttribute()]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class LookupNamePredicate: UnaryPredicate
		{
			[JavaFlags(32770), EditorBrowsable(EditorBrowsableState.Never)]
			private CustomOrientationMediator owner;
			[JavaFlags(16)]
			public readonly string targetName;
			public virtual bool execute(object @object)
			{
				return StringImpl.equals(((NameValuePair) @object).getName(), (object) this.targetName);
			}
			public LookupNamePredicate(CustomOrientationMediator mediator, string name)
			{
				this.owner = mediator;
				if (mediator == null) {
					ObjectImpl.getClass(mediator);
				}
				this.targetName = name;
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				object @object = base.MemberwiseClone();
				return @object;
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				string @string = ObjectImpl.jloToString(this);
				return @string;
			}
		}
	}
}
