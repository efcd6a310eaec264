/*
 * Imports a section annotation and puts its section line into a consistent segment order. The
 * stored line is either a composite figure or a single line. A composite's segments are checked to
 * chain end to start and are rearranged if they do not, while a single line is wrapped into a new
 * composite. The first segment is copied as a test line. When the order had to be changed, the
 * annotation's own section line is reversed again after construction. getDetailingOptions supplies
 * the workspace options when the import root is a drawing workspace.
 */
using System;
using com.renvonix.rose;
using com.renvonix.drawing.server; //SectionAnnotation
using com.renvonix.engineering;
using com.renvonix.design.rose;
using java.lang;
using com.renvonix.geometry;
using com.renvonix.design.server;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;

namespace com.renvonix.drawing.rose.v6
{
   public sealed class SectionAnnotationSponsorV6 : AnnotationSponsor 
   {
      public SectionAnnotationSponsorV6(STEPConverter converter) 
      : base(converter, java.lang.Class.FromType(typeof(SectionAnnotation)), "SectionAnnotation")
      {
      }

      public override void exportObject(com.renvonix.rose.RoseObject entity, Object source) 
      {
      }

      public override Object importObject(com.renvonix.rose.RoseObject entity) 
      {
         CompositeFigureUV   profile = new CompositeFigureUV();
         Object   figure = getImportObject(entity.getObject("sectionLine"));
   
         bool tested = false;
         LineUV test = null;

         // If the stored figure is neither a composite nor a line, the profile stays empty and the
         // test line stays null.
         if(figure is CompositeFigureUV)
         {
            profile   = (CompositeFigureUV)figure;
            Sequence figuresV6 = profile.getFigures();
            if(figuresV6.size() > 1)
            {
               FigureUV one = (FigureUV)figuresV6.front();   //Edge
               FigureUV two = (FigureUV)figuresV6.at(1);  
               // The first segment must be a line; the cast throws otherwise.
               test = (LineUV)one.copy();
               // Example: take two segments, A from p1 to p0 and B from p1 to p2. A ends at p0 but
               // B starts at p1, so the order counts as wrong. B neither starts at p0 nor ends at
               // p1, so no rotation happens, the sequence is reversed to B, A, and the profile is
               // turned.
               if ( !one.getEnd().Equals(two.getStart()) ) //sectionline must be reversed...
               {
                  tested = true;
                  test.reverse(); 
                  FigureUV three = (FigureUV)figuresV6.back();   //Edge
                  // When the last segment meets the first, moving the first segment to the back
                  // may already fix the chain, so that is tried before reversing the whole
                  // sequence.
                  if ( one.getEnd().Equals(three.getStart()) || one.getStart().Equals(three.getEnd()) ) //...turncase found
                  {
                     //push front one to the back:
                     figuresV6.popFront();
                     figuresV6.pushBack(one);
                     one = (FigureUV)figuresV6.front();
                     two = (FigureUV)figuresV6.at(1);
                  }

                  if ( !one.getEnd().Equals(two.getStart()) ) //still not correct!?:
                  {
                     Reversing.reverse(figuresV6);
                  }
                  profile = new CompositeFigureUV(figuresV6);
                  profile.reverse(); //turn 180 degree!

               }
            }
            else
            {
               test = (LineUV)((FigureUV)figuresV6.front()).copy();
            }
         }
         else if (figure is LineUV) //work around FAULTY design v5 database!!
         {
            profile = new CompositeFigureUV();
            profile.addFigure((LineUV)figure);  
            test = (LineUV)((LineUV)figure).copy();
            //workaround needed for [old] section view import: 
            //the import view section line algortithm needs non passed through sketch objects!!
         }

         string name = entity.getString("name");
         SectionAnnotation imported = new SectionAnnotation(getAnnotationOptions(), getDetailingOptions(), getImportedHeaderProperties(entity), profile, test, name);
         // Only when the order had to be changed is the section line reversed again on the new
         // annotation.
         if(tested)
         {
            imported.reverseSectionLine();
         }
         return imported;
      }

      /// <summary>
      /// Falls back to freshly created default options when the import root's sponsor is not a
      /// DrawingWorkspaceSponsor.
      /// </summary>
      public DetailingOptions getDetailingOptions() 
      {
         string rootObject = getConverter().getRootObject();
         ConversionSponsor   conversionSponsor = getConversionSponsor(rootObject);
         com.renvonix.engineering.DetailingOptions returnValue;

         if(conversionSponsor is DrawingWorkspaceSponsor) 
         {
            DetailingOptions detailingOptions = ((DrawingWorkspaceSponsor)conversionSponsor).getDetailingOptions();
            returnValue = detailingOptions;
         }
         else
         {
            returnValue = new com.renvonix.engineering.DetailingOptions();
         }

         return returnValue;
      }
   }
}
