using System;using com.renvonix.design.rose;using com.renvonix.rose;using com.renvonix.server;using com.ms.vjsharp.cor;
using com.renvonix.BOM.server;
using com.renvonix.repository;
namespace com.renvonix.BOM.rose{
public sealed class BOMTableWorkspaceSponsor:  EngineeringWorkspaceSponsor {
public BOMTableWorkspace bomWorkspace= null;
public  bool amc= false;//if this is for a template
private RepositoryVersionReference nextVersion;

public BOMTableWorkspaceSponsor(STEPConverter converter):
  base(converter,java.lang.Class.FromType(typeof(BOMTableWorkspace)),"BOMTableWorkspace"){}

public void setNextWorkspaceVersion(RepositoryVersionReference nextVersion)
{this.nextVersion=nextVersion;}
public BOMTableWorkspace getBOMTableWorkspace()
{BOMTableWorkspace rval=this.bomWorkspace;return rval;}
//returns true if this is for a template
public  bool template()
{bool rval=this.amc;return rval;}

/// <summary>
/// Returns 0 when no workspace is set or its codepage property is missing or not an Integer.
/// </summary>
public override int getWorkspaceCodepage()
{int rval=0;if(bomWorkspace!=null)
{Object o=bomWorkspace.getProperty("codepage");if(o is java.lang.Integer){rval=((java.lang.Integer)o).intValue();}}
 return rval;}


/// <summary>
/// Builds the workspace of the next version with an empty table, sets its properties (the
/// codepage that the cells are read with), then fills the table; the restore target is optional.
/// </summary>
[JavaFlags(4)]public  override System.Object importObject(RoseObject entity)
{bomWorkspace=BOMTableWorkspace.newBOMWorkspace(nextVersion);
bomWorkspace.setProperties((com.renvonix.utils.Profile)getImportObject(entity.getObject("properties")));
getImportObject(entity.getObject("bomTable"));
String target=entity.getString("restoreTarget");
if (target!=null&&target.Length>0){bomWorkspace.setRestoreTarget(RepositoryVersionReference.fromString(target));}
return bomWorkspace;}

[JavaFlags(4)]public  override void exportObject(RoseObject entity,System.Object source)
{BOMTableWorkspace workspace=(BOMTableWorkspace)source;
entity.putObject(getExportObject(workspace.getOwnedBOMLocal()),"bomTable");
entity.putObject(getExportObject(workspace.getProperties()),"properties");	
RepositoryVersionReference target=workspace.getRestoreTarget();
// The restore target is written only when present, so readers must treat the attribute as
// optional.
if (target!=null){entity.putString(target.toArchivableString(),"restoreTarget");}}}}
