/*
 * Wraps a 3D ellipse as constrained geometry for a DimensionSystemAdapterXYZ. Center, axis and
 * radius queries go through the implement* methods, which read the held ellipse, while
 * implementGetEllipseData hands back a newly built ellipse with the same points and base plane.
 * setEllipse rebuilds the held ellipse from any elliptical figure, passes its base plane to every
 * dependent that holds a plane, and then marks the object dirty.
 */
using System;
using com.ms.lang;
using com.ms.com;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.renvonix.geometry;
using com.renvonix.constraint;
using java.util;

namespace com.renvonix.dcm {
   using System;
   using System.Runtime.Remoting;
   using COMCallbackWrappers.dcm;
   using DCMUTILSLib;
   using com.renvonix.constraint;
   using com.renvonix.constraint.server;
   using com.renvonix.geometry;
   public class ApplicationEllipseXYZ : ApplicationGeometryXYZ, IReferenceEllipseXYZ {

      /// <summary>
      /// The ellipse that every query reads; the first constructor keeps the caller's object, while
      /// the second constructor and setEllipse build their own from a figure's points.
      /// </summary>
      private EllipseXYZ ellipse;

      public ApplicationEllipseXYZ(DimensionSystemAdapterXYZ context, EllipseXYZ ellipse) : 
                base(context, 13) {
         this.ellipse = ellipse;
      }
      
      /// <summary>
      /// Builds a new EllipseXYZ from the figure's center, major radius point and minor radius
      /// point, then copies its base plane, since the constructor call alone does not take the
      /// plane.
      /// </summary>
      public ApplicationEllipseXYZ(DimensionSystemAdapterXYZ context, EllipticalFigureXYZ ellipticalFigure) : 
                base(context, 13) {
         ellipse = new EllipseXYZ(ellipticalFigure.getCenter(), ellipticalFigure.
                                                    getMajorRadiusPoint(), ellipticalFigure.getMinorRadiusPoint());
         ellipse.setBasePlane(ellipticalFigure.getBasePlane());
      }
      
      /// <summary>
      /// Returns the held field itself, unlike implementGetEllipseData, which builds a new ellipse.
      /// </summary>
      public virtual EllipseXYZ getEllipse() {
         EllipseXYZ ret_ar_com_renvonix_geometry_EllipseXYZ= 
                   ellipse;
         return ret_ar_com_renvonix_geometry_EllipseXYZ;
      }
      
      /// <summary>
      /// The public getters call the virtual implement* methods, so a subclass that overrides one
      /// of those changes what the getter returns as well.
      /// </summary>
      public virtual LineXYZ getMajorAxis() {
         LineXYZ ret_ar_com_renvonix_geometry_LineXYZ= 
                   implementGetMajorAxis();
         return ret_ar_com_renvonix_geometry_LineXYZ;
      }
      
      public virtual LineXYZ getMinorAxis() {
         LineXYZ ret_ar_com_renvonix_geometry_LineXYZ= 
                   implementGetMinorAxis();
         return ret_ar_com_renvonix_geometry_LineXYZ;
      }
      
      public virtual PointXYZ getEllipseCenter() {
         PointXYZ ret_ar_com_renvonix_geometry_PointXYZ= 
                   implementGetEllipseCenter();
         return ret_ar_com_renvonix_geometry_PointXYZ;
      }

      public virtual void setEllipse(EllipticalFigureXYZ elliptical) {
         ellipse = new EllipseXYZ(elliptical.getCenter(), elliptical.
                                                    getMajorRadiusPoint(), elliptical.getMinorRadiusPoint());
         ellipse.setBasePlane(elliptical.getBasePlane());
         // Dependents receive the new base plane before makeDirty runs.
         updateDependents();
         makeDirty();
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual PointXYZ implementGetEllipseCenter() {
         PointXYZ ret_ar_com_renvonix_geometry_PointXYZ=
                   ellipse.getCenter();
         return ret_ar_com_renvonix_geometry_PointXYZ;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public override EllipticalFigureXYZ implementGetEllipseData() {
         // Copies center, major and minor radius points and the base plane into a new EllipseXYZ
         // rather than returning the held field.
         EllipseXYZ e = new EllipseXYZ(ellipse.
                                                    getCenter(), ellipse.
                                                    getMajorRadiusPoint(), ellipse.getMinorRadiusPoint());
         e.setBasePlane(ellipse.getBasePlane());
         EllipticalFigureXYZ ret_ar_com_renvonix_geometry_EllipticalFigureXYZ= 
                   e;
         return ret_ar_com_renvonix_geometry_EllipticalFigureXYZ;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual LineXYZ implementGetMajorAxis() {
         LineXYZ ret_ar_com_renvonix_geometry_LineXYZ=
                   ellipse.getMajorAxis();
         return ret_ar_com_renvonix_geometry_LineXYZ;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual double implementGetMajorRadius() {
         double ret_ar_double=
                   ellipse.getMajorRadius();
         return ret_ar_double;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual LineXYZ implementGetMinorAxis() {
         LineXYZ ret_ar_com_renvonix_geometry_LineXYZ=
                   ellipse.getMinorAxis();
         return ret_ar_com_renvonix_geometry_LineXYZ;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual double implementGetMinorRadius() {
         double ret_ar_double=
                   ellipse.getMinorRadius();
         return ret_ar_double;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public override void implementTransform(TransformXYZ transform) {
            ellipse.applyTransform(transform);
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public override void updateDependents() {
         Enumeration objects= getDependents().elements();
         while (objects.hasMoreElements()) {
            Object dependent= objects.nextElement();
            if (dependent is IPlaneHolderXYZ) {
               ((IPlaneHolderXYZ) dependent).setPlane(ellipse.getBasePlane());
            }
         }
      }
   }
}
