/*
 * Presents an elliptical arc in the UV plane as constrained geometry with a parameter range that
 * defaults to [0, 1]. evaluator, getStart and getEnd share one formula: t is mapped linearly onto
 * an angle, the point on the ellipse at that angle is turned by the major axis angle and shifted
 * by the center, and its first and second derivatives in t are written into the first slot of each
 * output array. Only evaluator checks that t lies within the bounds and that the included angle is
 * not near zero. setParameterBounds changes the range and marks the object dirty.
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

namespace com.renvonix.dcm {
   using System;
   using System.Runtime.Remoting;
   using COMCallbackWrappers.dcm;
   using DCMUTILSLib;
   using com.renvonix.constraint;
   using com.renvonix.constraint.server;
   using com.renvonix.geometry;

   public class ApplicationEllipticalArcUV : ApplicationGeometryUV, IReferenceEllipticalArcUV, IApplicationEllipticalArcUV {

      /// <summary>
      /// The arc whose start angle, included angle, radii, axis angle and center are read fresh on
      /// each evaluation.
      /// </summary>
      private EllipticalArcUV arc;
      /// <summary>
      /// Lower and upper parameter bounds; the angle step per unit of t is the included angle
      /// divided by uB - lB.
      /// </summary>
      private double lB;
      private double uB;

      public ApplicationEllipticalArcUV(DimensionSystemAdapterUV context, EllipticalArcUV arc) : 
                base(context, null, 4) {
         this.arc = arc;
         lB = 0;
         uB = 1;
      }

      public virtual EllipticalArcUV getEllipticalArc() {
         EllipticalArcUV ret_ar_com_renvonix_geometry_EllipticalArcUV= 
                   arc;
         return ret_ar_com_renvonix_geometry_EllipticalArcUV;
      }

      /// <summary>
      /// Maps t linearly onto the angle, startAngle + beta*(t-lB) with beta = alpha/(uB-lB), and returns
      /// the point, turned by the major axis angle, with its first and second derivatives in t. For example, with bounds [0, 1], a
      /// start of 0 and an included angle of pi/2, t = 0.5 gives the angle pi/4.
      /// </summary>
      public override bool evaluator(double t, double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2) {
         // Precompute trigonometric functions
         double alpha;
         double beta;
         double c;
         double s;
         double a;
         double b;
         
         // Every value is read from the arc on each call, so a transform applied to the arc shows
         // up in the next evaluation.
         AngleUV startAngle= arc.getStartAngle();
         alpha= arc.getIncludedAngle().getRadians();
         a= arc.getMajorRadius();
         b= arc.getMinorRadius();
         double axisCosine= arc.getMajorAxisAngle().getCosine();
         double axisSine= arc.getMajorAxisAngle().getSine();
         
         // If we are out of the parameter bounds or the
         // included angle is zero, we have a bad arc
         if (t < lB || t > uB || java.lang.Math.abs(alpha) < 1E-9) {
            // Out-of-range t or an included angle below 1E-9 in magnitude prints this message and
            // returns false with the output arrays unchanged.
            java.lang.System.@out.println("ApplicationCircleUV.evaluator() has "
                                 + "no value.");
            return false;
         }
         
         else {
            // Evaluate the arc
            PointUV center= arc.getCenter();
            double a2;
            beta= (alpha / (uB - lB));
            a2= beta * (t - lB) + startAngle.getRadians();
            c= java.lang.Math.cos(a2);
            s= java.lang.Math.sin(a2);
            // Rotates the ellipse point (a cos, b sin) by the major axis angle and adds the
            // center; with a = 2, b = 1, axis angle 0, center (0, 0) and angle pi/2, this gives u
            // = 0 and v = 1.
            u[0]= axisCosine * a * c - axisSine * b * s + center.u;
            v[0]= axisSine * a * c + axisCosine * b * s + center.v;
            // First derivatives are the angle derivatives times beta, by the chain rule on the
            // linear angle map.
            u1[0]= -beta * (axisCosine * a * s + axisSine * b * c);
            v1[0]= beta * (axisCosine * b * c - axisSine * a * s);
            // Second derivatives are -beta squared times the centered point, because the angle is
            // linear in t.
            u2[0]= -beta * beta * (axisCosine * a * c - axisSine * b * s);
            v2[0]= -beta * beta * (axisSine * a * c + axisCosine * b * s);
            return true;
         }
      }

      /// <summary>
      /// Evaluates the same formulas as evaluator at t = uB without the bounds or zero-angle check.
      /// </summary>
      public virtual void getEnd(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2) {
         // Precompute trigonometric functions
         double alpha;
         double beta;
         double t;
         double c;
         double s;
         double a;
         double b;
         
         AngleUV startAngle= arc.getStartAngle();
         alpha= arc.getIncludedAngle().getRadians();
         a= arc.getMajorRadius();
         b= arc.getMinorRadius();
         double axisCosine= arc.getMajorAxisAngle().getCosine();
         double axisSine= arc.getMajorAxisAngle().getSine();
         PointUV center= arc.getCenter();
         // At t = uB the angle becomes start angle plus the included angle.
         t= uB;
         beta= (alpha / (uB - lB));
         double a2= beta * (t - lB) + startAngle.getRadians();
         c= java.lang.Math.cos(a2);
         s= java.lang.Math.sin(a2);
         u[0]= axisCosine * a * c - axisSine * b * s + center.u;
         v[0]= axisSine * a * c + axisCosine * b * s + center.v;
         u1[0]= -beta * (axisCosine * a * s + axisSine * b * c);
         v1[0]= beta * (axisCosine * b * c - axisSine * a * s);
         u2[0]= -beta * beta * (axisCosine * a * c - axisSine * b * s);
         v2[0]= -beta * beta * (axisSine * a * c + axisCosine * b * s);
      }

      public virtual double getLowerBound() {
         return lB;
      }

      /// <summary>
      /// Evaluates the same formulas as evaluator at t = lB without the bounds or zero-angle check.
      /// </summary>
      public virtual void getStart(double[] u, double[] v, double[] u1, double[] v1, double[] u2, double[] v2) {
         // Precompute trigonometric functions
         double alpha;
         double beta;
         double t;
         double c;
         double s;
         double a;
         double b;
         
         AngleUV startAngle= arc.getStartAngle();
         alpha= arc.getIncludedAngle().getRadians();
         a= arc.getMajorRadius();
         b= arc.getMinorRadius();
         double axisCosine= arc.getMajorAxisAngle().getCosine();
         double axisSine= arc.getMajorAxisAngle().getSine();
         PointUV center= arc.getCenter();
         // At t = lB the angle is exactly the start angle.
         t= lB;
         beta= (alpha / (uB - lB));
         double a2= beta * (t - lB) + startAngle.getRadians();
         c= java.lang.Math.cos(a2);
         s= java.lang.Math.sin(a2);
         u[0]= axisCosine * a * c - axisSine * b * s + center.u;
         v[0]= axisSine * a * c + axisCosine * b * s + center.v;
         u1[0]= -beta * (axisCosine * a * s + axisSine * b * c);
         v1[0]= beta * (axisCosine * b * c - axisSine * a * s);
         u2[0]= -beta * beta * (axisCosine * a * c - axisSine * b * s);
         v2[0]= -beta * beta * (axisSine * a * c + axisCosine * b * s);
      }

      public virtual double getUpperBound() {
         return uB;
      }

      /// <summary>
      /// Takes the upper bound first and the lower second.
      /// </summary>
      public virtual void setParameterBounds(double upper, double lower) {
         lB= lower;
         uB= upper;
         makeDirty();
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public override void implementTransform(TransformUV transform) {
         // Transforms the held arc object itself.
         arc.applyTransform(transform);
      }
   }
}
