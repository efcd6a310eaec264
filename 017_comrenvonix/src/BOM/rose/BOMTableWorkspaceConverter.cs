/*
 * Loads BOM table workspaces from STEP files in the Renvonix_schema schema whose root entity is
 * BOMTableWorkspace. The repository methods prime the BOMTableWorkspace sponsor before importing
 * the root object: they give it the version to create and, for templates, set its amc flag.
 */
using System;using com.renvonix.design.rose;using com.ms.vjsharp.cor;using com.renvonix.BOM.server;using com.renvonix.engineering.server;using com.renvonix.rose;
using com.renvonix.utils;
using com.renvonix.repository;
namespace com.renvonix.BOM.rose{
public class BOMTableWorkspaceConverter:  CommonWorkspaceConverter {
public BOMTableWorkspaceConverter(EngineeringSession session):base(session){}

public override System.String getSchema(){String schemaName="Renvonix_schema";
  return schemaName;}public override System.String getRootObject(){String rootObject="BOMTableWorkspace";return rootObject;}

public virtual BOMTableWorkspace importExportedBOMTable(RoseDesign file,RoseObject rootEntity,System.String fileName,System.String version)
{SchemaVersionManager svm=new SchemaVersionManager(this,version);if(svm.deleteLoadedDesign()){file.emptyYourself();rootEntity=null;}
initializeRoseDesign(fileName,svm.getSchemaName());if(rootEntity==null){rootEntity=file.findObject(getRootObject());}
initializeImportMap();BOMTableWorkspace rval=(BOMTableWorkspace)getImportObject(rootEntity);return rval;}

public virtual BOMTableWorkspace importRepositoryBOMTable(System.String fileName,com.renvonix.utils.Profile profile,com.renvonix.repository.RepositoryVersionReference version)
{BOMTableWorkspaceSponsor sponsor=(BOMTableWorkspaceSponsor)getCurrentConversionSponsor("BOMTableWorkspace");sponsor.setNextWorkspaceVersion(version);
Object imported=importRootObject(fileName,profile);return (imported as BOMTableWorkspace);}

public virtual BOMTableWorkspace importRepositoryBOMTableTemplate(System.String fileName,com.renvonix.utils.Profile profile,com.renvonix.repository.RepositoryVersionReference version)
{BOMTableWorkspaceSponsor sponsor=(BOMTableWorkspaceSponsor)getCurrentConversionSponsor("BOMTableWorkspace");sponsor.amc=true;sponsor.setNextWorkspaceVersion(version);
Object imported=importRootObject(fileName,profile);return (imported as BOMTableWorkspace);}}}
