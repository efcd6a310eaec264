/*
 * Imports a loft operation as a boolean operation. It reads the profiles and optional guide curves
 * as sketches or operation target proxies, then per-profile take-off values and angles, then flags
 * and the guide curve type. All of these go to a LoftOperation built in the current import
 * workspace. The BooleanOperationSponsor base supplies the boolean operator, and export does
 * nothing.
 */
using System;

using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.design.ops;
using com.renvonix.executive.locale;
using com.renvonix.parametrics.rose;
using com.renvonix.rose;
using com.renvonix.geometry;

namespace com.renvonix.design.rose.v7
{
    /// <summary>
    /// LoftOperation
    /// </summary>
    public class LoftOperationSponsorV7_2 :
        BooleanOperationSponsor
    {
        public LoftOperationSponsorV7_2(STEPConverter converter) :
        base(converter, java.lang.Class.FromType(typeof(LoftOperation)), "LoftOperation")
        {
        }

        public override void exportObject(RoseObject entity, Object source)
        {
        }

        /// <summary>
        /// The profile count pCount is also the required length of both take-off lists read further
        /// down.
        /// </summary>
        public override BooleanOperation newImportBooleanOperation(RoseObject entity, BooleanOperator op)
        {
            //////////////////////// Profiles //////////////////////
            
            //required - profiles
            RoseAggregate profilesProxyAgg = entity.getAggregate("targetProxies");
            int pCount = profilesProxyAgg.getCount();
            
            Sequence profileList = new com.fenvovio.jgl.Array();
            for (int p=0;p<pCount;p++) 
            {
                // Each proxy entry is a select, so the real entity is fetched under the attribute
                // name the entry carries.
                RoseObject rp = profilesProxyAgg.getObject(p).getObject(profilesProxyAgg.getObject(p).getAttribute());
                Object profile = getImportObject(rp);
                // A null profile is written to the console, and it then fails the type check
                // below.
                if (profile == null) Console.WriteLine("target is null");
     
                // Only sketches and operation target proxies are accepted. Anything else,
                // including null, throws a RoseException naming the actual type or the localized
                // null-class text.
                if (profile is DesignSketch || profile is OperationTargetProxy)
                {
                    profileList.add(profile);
                }
                else
                {
                    throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((profile == null) ? LString.getLocalizedString("SERVER_NULL_CLASS") : profile.GetType().FullName),false);
                }
            }

            // guide curves
            RoseAggregate guideProxies = entity.getAggregate("guideProxies");
            // The guide list starts empty, so a missing guideProxies aggregate yields a loft with
            // no guides.
            Sequence guideList = new com.fenvovio.jgl.Array();
            if (guideProxies != null)
            {
                int guideCount = guideProxies.getCount();
                for (int i = 0; i < guideCount; i++)
                {
                    RoseObject re = guideProxies.getObject(i).getObject(guideProxies.getObject(i).getAttribute());
                    Object guideCurve = getImportObject(re);
                    if (guideCurve == null) Console.WriteLine("target is null");
                    // Guide curves follow the same rule as profiles: a sketch or proxy is kept,
                    // and anything else throws.
                    if (guideCurve is DesignSketch || guideCurve is OperationTargetProxy)
                    {
                        guideList.add(guideCurve);
                    }
                    else
                    {
                        throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER__UNKNOWN_SELECT") + ((guideCurve == null) ? LString.getLocalizedString("SERVER_NULL_CLASS") : guideCurve.GetType().FullName), false);
                    }
                }
            }

            Sequence takeOffsValuesList = null;
            RoseAggregate takeOffValues = entity.getAggregate("takeOffValues");
            if (takeOffValues == null)
            {
                // A missing aggregate gives one 0.0 per profile. With pCount 3, the list is 0.0,
                // 0.0, 0.0.
                takeOffsValuesList = new com.fenvovio.jgl.Array(pCount, new java.lang.Double(0.0));
            }
            else
            {
                int takeOffValuesCount = takeOffValues.getCount();
                // When present, the values must match the profile count one to one, otherwise
                // import fails with a RoseException.
                if (takeOffValuesCount != pCount) throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER_TAKEOFFS_COUNT_"), false);
                takeOffsValuesList = new com.fenvovio.jgl.Array();
                for (int j=0;j<takeOffValuesCount;j++)
                {
                    double val =  takeOffValues.getDouble(j);
                    takeOffsValuesList.add(new java.lang.Double(val));
                }
            }
            
            Sequence takeOffsAnglesList = null;
            RoseAggregate takeOffAngles = entity.getAggregate("takeOffAngles");
                        
            if (takeOffAngles == null)
            {
                // default value for when the input is missing.
                takeOffsAnglesList = new com.fenvovio.jgl.Array(pCount, new java.lang.Double(0.0));
            }
            else
            {
                int takeOffAnglesCount = takeOffAngles.getCount();
                if (takeOffAnglesCount != pCount) throw new RoseException(this.GetType().FullName + LString.getLocalizedString("SERVER_TAKEOFFS_COUNT_"), false);
                takeOffsAnglesList = new com.fenvovio.jgl.Array();
                for (int j = 0; j < takeOffAnglesCount; j++)
                {
                    double val = takeOffAngles.getDouble(j);
                    takeOffsAnglesList.add(new java.lang.Double(val));
                }
            }

            bool useSimplified = entity.getBoolean("useSimplified");
            bool minimizeTwist = entity.getBoolean("minimizeTwist");
            bool closedBody = entity.getBoolean("closedBody");
            bool isMinimizeCurvature = entity.getBoolean("isMinimizeCurvature");

            int guideCurveType = 0;
            // The guide curve type is read directly from the entity and overwrites the initial 0.
            guideCurveType = entity.getInteger("guideCurveType");

            DesignWorkspaceSponsor workspaceSponsor =
                (DesignWorkspaceSponsor)getConversionSponsor("DesignWorkspace");
            DesignWorkspace designWorkspace = workspaceSponsor.getCurrentImportWorkspace();

            // The loft is built in the workspace the DesignWorkspace sponsor is importing into.
            // The take-off angles are passed ahead of the take-off values.
            return new LoftOperation(designWorkspace, profileList, guideList, null, takeOffsAnglesList, takeOffsValuesList, useSimplified, minimizeTwist, closedBody, isMinimizeCurvature, guideCurveType, op);
        }
    }
}
