/*
 * Converts a section view to and from a STEP entity. It writes the last plane, the plane producer,
 * the reverse flag and the name, plus two aggregates. One holds MemberType wrappers for the view's
 * members; the other holds the hidden members as GUID strings. Import reverses each step and
 * unwraps every MemberType through whichever union attribute is set. It also turns an empty member
 * list into null, keeps a missing hidden aggregate as null, and tolerates a missing name.
 */
using com.renvonix.rose;
using com.fenvovio.jgl;

namespace com.renvonix.design.rose
{
    public sealed class DesignSectionViewSponsor : ConversionSponsor
    { 
        public DesignSectionViewSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(DesignSectionView)), "DesignSectionView")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            STEPConverter converter = getConverter();

            DesignSectionView view = (DesignSectionView)source;
            entity.putObject(getExportObject(view.getLastPlane()), "plane");
            entity.putObject(getExportObject(view.getPlaneProducer()), "planeProducer");
            entity.putBoolean(view.getReversed(), "isReverse");
            entity.putString(view.getName(), "name");
                    
            // Each member is wrapped by MemberTypeAggregateFunction in a MemberType union entity,
            // which records whether it is a member or a sub-assembly member.
            RoseAggregate memberList = newExportAggregate("MemberType", view.getMemberList(), new MemberTypeAggregateFunction(this, converter));
            entity.putAggregate(memberList, "memberList");

            Sequence hiddenList = view.getHiddenMembers();
            Sequence hiddenGuidStrings = new com.fenvovio.jgl.Array();
            // A null hidden list still produces an aggregate, just an empty one.
            if (hiddenList != null) {
                ForwardIterator it = hiddenList.start();
                while (!it.atEnd()) {
                    com.renvonix.utils.Guid guid = (com.renvonix.utils.Guid)it.nextElement();
                    // GUIDs are stored as their string form and are parsed back with the Guid
                    // string constructor on import.
                    hiddenGuidStrings.add(guid.ToString());
                }
            }
            RoseAggregate hiddenMembers = newExportAggregate("String", hiddenGuidStrings, new StringAggregateFunction());
            entity.putAggregate(hiddenMembers, "hiddenMembers");        
        }
        
        public override object importObject(RoseObject entity)
        {
            com.renvonix.geometry.PlaneXYZ plane = (com.renvonix.geometry.PlaneXYZ)getImportObject(entity.getObject("plane"));
            com.renvonix.design.server.OffsetPlaneProducer planeProducer = (com.renvonix.design.server.OffsetPlaneProducer)getImportObject(entity.getObject("planeProducer"));
            bool reverse = entity.getBoolean("isReverse");

            Sequence members = new com.fenvovio.jgl.Array();

            RoseAggregate memberList = entity.getAggregate("memberList");
            if (memberList != null) {
                int count = memberList.getCount();
                for (int i = 0; i < count; i++) {
                    RoseObject member = memberList.getObject(i);
                    // The attribute name of the union member that is set (for example
                    // _DesignMember) picks the field that holds the actual design object.
                    string type = member.getAttribute();
                    RoseObject design = member.getObject(type);                                
                    object memberm = getImportObject(design);
                    members.add(memberm);
                }
            }
            
            RoseAggregate hiddenMembers = entity.getAggregate("hiddenMembers");
            Sequence hiddenMemberList = null;
            // With no hiddenMembers aggregate the list stays null. With an empty aggregate it
            // becomes an empty array instead.
            if (hiddenMembers != null) {
                int count = hiddenMembers.getCount();
                hiddenMemberList = new com.fenvovio.jgl.Array();
                for (int i = 0; i < count; i++) {
                    string member = hiddenMembers.getString(i);
                    hiddenMemberList.add(new com.renvonix.utils.Guid(member));
                }
            }
            
            string name = null;
            // Any exception while reading the name is swallowed and the name stays null, so
            // entities without a usable name still import.
            try {
                name = entity.getString("name");
            }
            catch (System.Exception) {
            }
       
            // An empty member list is passed to the constructor as null rather than as an empty
            // sequence.
            Sequence members2 = (members.size() > 0) ? members : null;
            DesignSectionView view = new DesignSectionView(members2, planeProducer, reverse, name);
            // The stored plane and the hidden list are set after construction, because the
            // constructor does not take them.
            view.setLastPlane(plane);
            view.setHiddenMembers(hiddenMemberList);
            return view;    
        }

        /// <summary>
        /// Aggregate callback that wraps each view member in a MemberType entity created from the
        /// converter's design schema.
        /// </summary>
        public class MemberTypeAggregateFunction : AggregateFunction
        {
            private DesignSectionViewSponsor sponsor;
            private readonly STEPConverter converter;

            public MemberTypeAggregateFunction(DesignSectionViewSponsor sponsor, STEPConverter converter)
            {
                this.sponsor = sponsor;
                this.converter = converter;
            }

            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                RoseObject member = converter.getRoseDesign().newInstance("MemberType", null);
                // Sources that are neither kind are still added as a MemberType entity with no
                // union member set.
                if (source is com.renvonix.design.server.DesignMember) {
                    member.putUnionObject(sponsor.getExportObject(source), "_DesignMember");
                }
                else if (source is com.renvonix.design.server.DesignSubAssemblyMember) {
                    member.putUnionObject(sponsor.getExportObject(source), "_DesignSubAssemblyMember");
                }
                aggregate.addObject(member);
            }        
        }

        /// <summary>
        /// Aggregate callback that appends each element as a string. Every element must already be
        /// a string, or the cast throws.
        /// </summary>
        public class StringAggregateFunction : AggregateFunction
        {
            public override void executeAggregate(RoseAggregate aggregate, object source)
            {
                aggregate.addString((string)source);
            }        
        }
    }
}
