/*
 * An abstract equation that registers itself, through a callback wrapper, as an equation node of
 * the adapter's UV dimension system and also with the adapter. It answers the system's queries for
 * coefficients, the constant term, the residual, the type and the reference. Variables join
 * through addVariable, which records each coefficient under the variable's reference, while a
 * variable added twice is replaced by a new variable linked to the old one by an extra linear
 * equation. remove undoes the registration when a reference is set, releases the variables and
 * removes every linking equation in turn. Subclasses supply the residual by overriding
 * implementResidual.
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
using com.renvonix.constraint.server;
using DCMUTILSLib;

namespace com.renvonix.dcm {
   using System;
   using System.Runtime.Remoting;
   using COMCallbackWrappers.dcm;
   using DCMUTILSLib;
   using com.renvonix.constraint;
   using com.renvonix.constraint.server;
   using com.renvonix.geometry;
   using com.fenvovio.jgl;
   using Array = com.fenvovio.jgl.Array;

   [Serializable]
   public abstract class ApplicationEquationUV : Equation, IApplicationEquationUVCallback {

      /// <summary>
      /// Each variable here had addReference called once in addVariable and is released by remove.
      /// </summary>
      public Array variables;
      /// <summary>
      /// Linking equations made by newTransitiveEquivalent; remove takes them down along with this
      /// equation.
      /// </summary>
      public Array transitiveEquations;
      /// <summary>
      /// Maps Integer variable references to Double coefficients.
      /// </summary>
      public HashMap coefficientMap;
      public DimensionSystemAdapterUV context;

      private double constant;
      /// <summary>
      /// Zero means no reference assigned yet; isValid and remove both treat zero specially.
      /// </summary>
      private int reference;
      private int status;
      private int type;

      public ApplicationEquationUV(DimensionSystemAdapterUV context, int type, 
                Sequence terms, double constant) : base(terms) {
         variables= new Array();
         transitiveEquations= new Array();
         coefficientMap= new HashMap();
         this.context= context;
         this.type= type;
         this.constant= constant;
         // Registration happens after all fields are set, so the object is complete when handed to
         // the system and to the context.
         getSystem().addEquationNode(ApplicationEquationUVCallback.
                                                    newInstance(this));
         context.rememberEquation(this);
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public double getEquationDerivativeValue(int variableReference) {
         return 0;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public double getEquationResidual() {
         return implementResidual();
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public double getEquationCoefficient(int variableReference) {
         // A variable added with coefficient 2.5 yields 2.5; a reference with no entry yields 1.
         java.lang.Double returnValue= 
                   (java.lang.Double) coefficientMap.get(new java.lang.Integer(variableReference));
         double ret_ar_double= returnValue == 
                                                    null ? 1 : returnValue.doubleValue();
         return ret_ar_double;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public double getEquationConstantTerm() {
         return constant;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public int getStatus() {
         return status;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public int getReference() {
         return reference;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public int getType() {
         return type;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public bool getInequalityMaximum(double[] maximum) {
         return false;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public bool getInequalityMinimum(double[] minimum) {
         return false;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public void setReference(int reference) {
         this.reference= reference;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public void setStatus(int oldStatus, int newStatus) {
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public sealed override Sequence getVariables() {
         Sequence ret_ar_com_renvonix_constraint_VariableSequence= 
                   (Sequence) variables.MemberwiseClone();
         return ret_ar_com_renvonix_constraint_VariableSequence;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public sealed override bool isValid() {
         int ret_ar_boolean;
         // Invalid when no reference is set or when the system reports status 1 for a new callback
         // wrapper of this equation.
         if (reference == 0 || context.getSystem().getEquationNodeStatus(

                             ApplicationEquationUVCallback.newInstance(this)) == 
                                                    1) {
            ret_ar_boolean= 0;
         }
         
         else {
            ret_ar_boolean= 1;
         }
         bool ret_ar_boolean2= 
                   ret_ar_boolean != 0;
         return ret_ar_boolean2;
      }

      [com.ms.vjsharp.cor.JavaFlags(17)]
      public sealed override void remove() {
         // Deregisters from the context and the system only when a reference was assigned.
         if (reference != 0) {
            context.forgetEquation(this);
            getSystem().eraseEquationNode(
                      ApplicationEquationUVCallback.newInstance(this));
         }
         // Pops the variables from the back, dropping the reference each one gained in
         // addVariable.
         while (!variables.isEmpty()) {
            ApplicationVariableUV variable= (ApplicationVariableUV) 
                      variables.popBack();
            variable.removeReference();
         }
         // Each linking equation's remove also releases its own variables and linking equations.
         while (!transitiveEquations.isEmpty()) {
            ApplicationEquationUV equation= 
                      (ApplicationEquationUV) transitiveEquations.
                                                    popBack();
            equation.remove();
         }
      }

      [com.ms.vjsharp.cor.JavaFlags(20)]
      public ApplicationVariableUV addVariable(ApplicationVariableUV variable, 
                double coefficient) {
         ApplicationEquationUV equation= this;
         // Adding x twice: the second call makes a new x' plus a linking equation whose terms are
         // x with coefficient 1 and x' with coefficient -1 and whose constant is 0, then stores x'
         // and its coefficient instead of x.
         if (variables.indexOf(variable) >= 
                                                    0) {
            variable= equation.newTransitiveEquivalent(variable
                );
         }
         variables.add(variable);
         variable.addReference();
         // The coefficient is keyed by the reference the variable reports at this moment.
         coefficientMap.add(new java.lang.Integer(variable.
                                                    getReference()), 
                                                    new java.lang.Double(coefficient));
         ApplicationVariableUV ret_ar_com_renvonix_dcm_ApplicationVariableUV= 
                   variable;
         return ret_ar_com_renvonix_dcm_ApplicationVariableUV;
      }

      [com.ms.vjsharp.cor.JavaFlags(20)]
      public IDimensionSystemUV getSystem() {
         IDimensionSystemUV ret_ar_DCMUTILSLib_IDimensionSystemUV= 
                   context.getSystem();
         return ret_ar_DCMUTILSLib_IDimensionSystemUV;
      }

      [com.ms.vjsharp.cor.JavaFlags(4)]
      public virtual double implementResidual() {
         return 0;
      }

      private ApplicationVariableUV newTransitiveEquivalent(ApplicationVariableUV oldVariable) {
         // The fresh variable is created for the same context as this equation.
         ApplicationVariableUV equivalent= new ApplicationVariableUV(
                   context, 0);
         Sequence newVariables= new Array();
         newVariables.add(new LinearEquationTerm(oldVariable, 
                                                    1));
         newVariables.add(new LinearEquationTerm(equivalent, 
                                                    -1));
         // The linking equation is built with the same context and kept so that remove can take it
         // down later.
         transitiveEquations.add(new ApplicationLinearEquationUV(context, 
                                                    newVariables, 0));
         ApplicationVariableUV ret_ar_com_renvonix_dcm_ApplicationVariableUV= 
                   equivalent;
         return ret_ar_com_renvonix_dcm_ApplicationVariableUV;
      }
   }
}
