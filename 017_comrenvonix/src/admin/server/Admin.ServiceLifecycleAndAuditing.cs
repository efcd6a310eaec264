/*
 * Implements the admin server's user-account, passport and password operations, service start and
 * stop, lazy loading of the admin database adapter, and the queue of audit items written to that
 * database. Most public operations first log the administrator on through the authenticator, then
 * run inside beginTransaction and a finally-paired endTransaction, and convert failures to
 * AdminException. getAdminDatabase rebuilds the adapter whenever the registry value changes, under
 * databaseSynchronizer. addAuditDatabaseEntry queues items and starts one writer thread, and
 * addAuditDatabaseEntryWorker turns batches of items into INSERT statements. Most methods push a
 * Tracer token on entry and pop it in finally.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using com.ms.vjsharp.cor;
namespace com.renvonix.admin.server{
public sealed partial class Admin:com.renvonix.net.ServiceAdapter, IAdmin, IServerAdmin, IUserAdmin, com.renvonix.net.IOrbEventSubscriber, IServerSecurityHandler, com.renvonix.repository.IRepositoryRenameHandler, CollaborationSessionShell.CollaborationSessionShell_ICallback, RepositoryServiceShell.RepositoryServiceShell_ICallback, MailboxManager.MailboxManager_ICallback, CalendarManager.CalendarManager_ICallback, BackupManager.BackupManager_ICallback, UserAdminWebService.UserAdminWebService_ICallback{

/** @throws AdminException */
[JavaThrownExceptions("2;com/renvonix/admin/AdminException;com/renvonix/utils/UserNotFoundException;")]
public  void  removeUser(com.renvonix.utils.User adminUser, string adminPassword, com.renvonix.utils.User user)
{
// Exceptions here are not wrapped, so a failed logon or removal reaches the caller as thrown,
// including UserNotFoundException.
object trace=com.renvonix.utils.Tracer.push(this,"removeUser",new object [] {adminUser,user});try{

// The credentials are checked before any transaction is taken, so a failed logon never holds the
// write lock.
authenticator.logonAdministrator(adminUser,adminPassword);
com.renvonix.admin.BoundUser boundUser=new com.renvonix.admin.BoundUser(user,localServerAlias);
// This is a write transaction that is not an initialization event; endTransaction in the finally
// below releases it even when the removal throws.
beginTransaction("removeUser",true,false);
try {

systemWeb.removeUser(boundUser);
}
finally {endTransaction();}

// Clears the user's Renvonix flag only after the removal transaction has ended, and only when the
// removal did not throw.
authenticator.setRenvonixUser(user,false);
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
public  int  removeUserPassport(com.renvonix.utils.User adminUser, string adminPassword, com.renvonix.utils.User user)
{
object trace=com.renvonix.utils.Tracer.push(this,"removeUserPassport",new object [] {adminUser,user});try{
try {

// The BoundUser ties the user to this server's alias, the form that setUserPuid and the system web
// expect.
com.renvonix.admin.BoundUser boundUser=new com.renvonix.admin.BoundUser(user,localServerAlias);
authenticator.logonAdministrator(adminUser,adminPassword);
beginTransaction("removeUserPassport",true,false);
try {

// Passing null for the password and NULL_PUID for both PUID arguments detaches the passport
// without naming a specific PUID; the count comes straight from setUserPuid.
return setUserPuid(boundUser,null,com.renvonix.admin.server.Puid.NULL_PUID,com.renvonix.admin.server.Puid.NULL_PUID);
}
finally {endTransaction();}
}
catch (System.Exception e){
// Any exception, including one from the logon, becomes an AdminException; one that is already an
// AdminException is rethrown unchanged.
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

throw adminException(throwable);
}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/// <summary>
/// This overload takes no administrator credentials and does no logon check of its own.
/// </summary>
public  int  removeUserPassport(com.renvonix.utils.User user, string puidString)
{
object trace=com.renvonix.utils.Tracer.push(this,"removeUserPassport",new object [] {user,puidString});try{

com.renvonix.admin.BoundUser boundUser=new com.renvonix.admin.BoundUser(user,localServerAlias);
// The Puid is parsed before the transaction starts, so a malformed string throws without taking
// the lock.
com.renvonix.admin.server.Puid puid=new com.renvonix.admin.server.Puid(puidString);
beginTransaction("removeUserPassport",true,false);
try {

// Here the given PUID is the third argument and NULL_PUID the fourth, the reverse of
// setUserPassport.
return setUserPuid(boundUser,null,puid,com.renvonix.admin.server.Puid.NULL_PUID);
}
catch (com.renvonix.admin.AdminException){

// An AdminException from setUserPuid is reported as a count of 0 rather than thrown; other
// exceptions still propagate.
return 0;
}
finally {endTransaction();}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
public  void  resetUserProfile(com.renvonix.utils.User adminUser, string adminPassword, com.renvonix.utils.User user)
{
object trace=com.renvonix.utils.Tracer.push(this,"resetUserProfile",new object [] {adminUser,user});try{
try {

authenticator.logonAdministrator(adminUser,adminPassword);
// resetUserProfileInternal is called without a transaction here.
resetUserProfileInternal(user);
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

throw adminException(throwable);
}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/// <summary>
/// This overload takes no administrator credentials; the user's own password goes to setUserPuid
/// together with the new PUID.
/// </summary>
public  int  setUserPassport(com.renvonix.utils.User user, string password, string puidString)
{
object trace=com.renvonix.utils.Tracer.push(this,"setUserPassport",new object [] {user,puidString});try{

com.renvonix.admin.BoundUser boundUser=new com.renvonix.admin.BoundUser(user,localServerAlias);
com.renvonix.admin.server.Puid puid=new com.renvonix.admin.server.Puid(puidString);
beginTransaction("setUserPassport",true,false);
try {

// NULL_PUID comes third and the parsed PUID fourth, the mirror of the unlink overload above.
return setUserPuid(boundUser,password,com.renvonix.admin.server.Puid.NULL_PUID,puid);
}
catch (com.renvonix.admin.AdminException){

// As with the unlink overload, an AdminException yields 0 instead of propagating.
return 0;
}
finally {endTransaction();}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
public  int  setUserPassword(com.renvonix.utils.User adminUser, string adminPassword, com.renvonix.utils.User user, string userPassword)
{
object trace=com.renvonix.utils.Tracer.push(this,"setUserPassword",new object [] {adminUser,user});try{
try {

com.renvonix.admin.BoundUser boundUser=new com.renvonix.admin.BoundUser(user,localServerAlias);
authenticator.logonAdministrator(adminUser,adminPassword);
// The administrator is bound to the local alias as well, and the final false is passed through to
// the authenticator unchanged.
return authenticator.setUserPassword(new com.renvonix.admin.BoundUser(adminUser,localServerAlias),boundUser,userPassword,false);
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

throw adminException(throwable);
}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
public  void  updateAccount(com.renvonix.utils.User adminUser, string adminPassword, com.renvonix.admin.RenvonixAccount account)
{
object trace=com.renvonix.utils.Tracer.push(this,"updateAccount",new object [] {adminUser,account});try{

authenticator.logonAdministrator(adminUser,adminPassword);
// updateAccountInternal runs without a transaction here, and its exceptions are not converted.
updateAccountInternal(account);
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
public  com.renvonix.utils.User  verifyPassport(string puidString)
{
object trace=com.renvonix.utils.Tracer.push(this,"verifyPassport",new object [] {puidString});try{

// This is a read transaction, so several lookups may run at once but not alongside a writer.
beginTransaction("verifyPassport",false,false);
try {

com.renvonix.admin.server.Puid puid=new com.renvonix.admin.server.Puid(puidString);
// A PUID with no matching user yields null, which is returned as is.
com.renvonix.admin.BoundUser boundUser=systemWeb.getUserForPuid(puid,true);
// A found but disabled user is refused with a Win32 exception carrying code 1331, which the catch
// below turns into an AdminException.
if ((boundUser!=null)&&(!systemWeb.isUserEnabled(boundUser)))
throw new com.ms.wfc.core.WFCWin32Exception(1331);
return boundUser;
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

throw adminException(throwable);
}
finally {endTransaction();}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


public override void initializeService()
{
object trace=com.renvonix.utils.Tracer.push(this,"initializeService",new object [] {});try{
try {

// The running admin URL is published only when the Orb reports mode 2; in other modes nothing is
// written.
int mode=com.renvonix.net.Orb.getSingleton().getMode();
if (mode==2){

// The secure flag is stored as the integer 1 or 0 rather than a boolean.
java.lang.Integer secure=new java.lang.Integer((com.renvonix.net.Orb.getSingleton().isSecure())?(1):(0));
string orbUrl=com.renvonix.net.Orb.getSingleton().getLocalBindProcessEndPoint().ToString();
com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false).setValue("RunningAdminUrl",orbUrl);
com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false).setValue("RunningAdminSecure",secure);
}
}
catch (System.Exception e){
// The converted exception is discarded, so a registry failure does not stop the service from
// starting.
com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


public override void shutdownService()
{
object trace=com.renvonix.utils.Tracer.push(this,"shutdownService",new object [] {});try{

// The base shutdown runs first; only afterwards is the shutdown audited and the published values
// removed.
base.shutdownService();
try {

// The shutdown is audited as the system user with success true.
com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_SERVER_SHUTDOWN,getSystemUser(),true);
// These deletes undo the two values written by initializeService.
com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false).deleteValue("RunningAdminUrl");
com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(false).deleteValue("RunningAdminSecure");
// An exception in any earlier step skips terminate, because all four steps share one try block.
userAdminWebService.terminate();
}
catch (System.Exception e){
// As in initializeService, the exception is converted and dropped, so shutdown never throws from
// here.
com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


[JavaFlags(4)]
public override void initializePropertyTree(com.renvonix.utils.PropertyTree servicePropertyTree)
{
object trace=com.renvonix.utils.Tracer.push(this,"initializePropertyTree",new object [] {servicePropertyTree});try{

// Each subtree is stored in a field so later code can update its count, and each count starts at
// 0.
clientSessionProperties=servicePropertyTree.addSubtree(CLIENT_SESSIONS_PROPERTY,CLIENT_SESSIONS_PROPERTY);
clientSessionProperties.setProperty(CLIENT_SESSION_COUNT_PROPERTY,new java.lang.Integer(0));
collaborationSessionProperties=servicePropertyTree.addSubtree(COLLABORATION_SESSIONS_PROPERTY,COLLABORATION_SESSIONS_PROPERTY);
collaborationSessionProperties.setProperty(COLLABORATION_SESSION_COUNT_PROPERTY,new java.lang.Integer(0));
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


[JavaFlags(8)]
public static bool  isInitializationThread()
{
object trace=com.renvonix.utils.Tracer.push(null, "isInitializationThread",new object [] {});try{

// The property is set by beginTransaction when an outermost transaction is an initialization
// event.
object value=com.renvonix.utils.ThreadPool.getThreadProperty(THREAD_PROPERTY_INITIALIZATION);
// Comparing from Boolean.TRUE makes a missing (null) property return false.
return (java.lang.Boolean.TRUE.Equals(value));
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


[JavaFlags(0)]
public IAdminDatabase  getAdminDatabase()
{
bool databaseChanged;
object databaseValue;
int separatorPos;
string databaseType;
string initString;
java.lang.Class databaseClass;
java.lang.reflect.Constructor databaseConstructor;
com.renvonix.admin.server.IAdminDatabase newDatabase;
// The whole check-and-replace runs under databaseSynchronizer, so concurrent callers never build
// two adapters at once.
lock(databaseSynchronizer){
// Before initialization the adapter message is always logged, even if the adapter has not changed.
databaseChanged=(!isInitialized);
try {

// The singleton is fetched before the registry is read; its return value is not used.
com.renvonix.utils.ApplicationContext.getSingleton();
com.ms.wfc.app.RegistryKey keyRenvonix=com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
databaseValue=keyRenvonix.getValue(VALUE_DATABASE_ADAPTER);
keyRenvonix.close();
// Nothing is rebuilt while the registry value equals the string that built the current adapter.
if (!com.ms.wfc.util.Utils.equals(databaseValue,adminDatabaseAdapterString))
{

databaseChanged=true;
// A value that is not a string, including a missing one, closes and drops the current adapter, so
// the server runs without a database.
if (!(databaseValue is string))
{

if (adminDatabase!=null)
adminDatabase.close();
adminDatabase=null;
adminDatabaseAdapterString=null;
}
else
{

adminDatabaseAdapterString=(string)(databaseValue);
// The value has the form type/init; for example "Abc/xyz" loads class
// com.renvonix.admin.server.AdminDatabaseAbc and calls its string constructor with "xyz".
separatorPos=adminDatabaseAdapterString.IndexOf('/');
databaseType=adminDatabaseAdapterString.Substring(0,separatorPos);
initString=adminDatabaseAdapterString.Substring(separatorPos + 1);
databaseClass=java.lang.Class.forName("com.renvonix.admin.server.AdminDatabase"+databaseType);
databaseConstructor=databaseClass.getConstructor(new java.lang.Class[]{java.lang.Class.FromType(typeof(string))});
newDatabase=(com.renvonix.admin.server.IAdminDatabase)(databaseConstructor.newInstance(new object[]{initString}));
// The new adapter is built before the old one is closed, so a constructor failure leaves the old
// adapter in place.
if (adminDatabase!=null)
adminDatabase.close();
adminDatabase=newDatabase;
}
}
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

// Load failures are only logged; the method then returns whatever adapter is current, possibly
// null.
com.renvonix.utils.ApplicationContext.logException(throwable);}

if (databaseChanged)
{

if (adminDatabase==null)
{

com.renvonix.utils.ApplicationContext.advise("Server is not using a database");
}
else 
{

com.renvonix.utils.ApplicationContext.advise("Server is using "+adminDatabase.getAdapterName()+" database adapter");
}
}
return adminDatabase;
}
}


private void  addAuditDatabaseEntry(com.renvonix.utils.AuditItem item)
{
object trace=com.renvonix.utils.Tracer.push(this,"addAuditDatabaseEntry",new object [] {item});try{
try {

// Items whose name is in omitAuditItemSet are never written to the database.
if (omitAuditItemSet.get(item.name)!=null)
{

return;
}
// Without a database adapter the item is silently dropped.
IAdminDatabase database=getAdminDatabase();
if (database==null)
{

return;
}
// The audit table name is read from the registry on every call, so changing it takes effect on the
// next item.
com.ms.wfc.app.RegistryKey keyRenvonix=com.renvonix.utils.ApplicationContext.getRenvonixRegistryKeyFromLocalMachine(true);
object tableName=keyRenvonix.getValue(VALUE_AUDIT_TABLE);
keyRenvonix.close();
// A missing or non-string name, or one that fails isSafeAuditTableName, drops the item.
if (!(tableName is string) || !isSafeAuditTableName((string)(tableName)))
{

return;
}
// The queue and the running flag change together under the queue's lock, so only the first item
// after the flag is cleared starts a writer thread; later items just join the queue.
lock(auditDatabaseQueue){
auditDatabaseQueue.pushBack(item);
if (!isAuditDatabaseThreadRunning)
{

isAuditDatabaseThreadRunning=true;
// The writer is given the database and table name from this call, so it keeps using them even if
// the registry changes while it runs.
com.renvonix.utils.ApplicationContext.assignThreadTo(new Admin.AuditDatabaseWriter(this,database,(string)(tableName)),"Admin.addAuditDatabaseEntry");
}
}
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
com.renvonix.utils.ApplicationContext.logException(throwable);}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


private static bool  isSafeAuditTableName(string tableName)
{
return (tableName.IndexOf(';')<0)&&(tableName.IndexOf('\'')<0)&&(tableName.IndexOf("--",StringComparison.Ordinal)<0)&&(tableName.IndexOf("/*",StringComparison.Ordinal)<0);
}


private void  addAuditDatabaseEntryWorker(com.renvonix.admin.server.IAdminDatabase localAdminDatabase, string auditDatabaseTableName, com.renvonix.utils.AuditItem[] items)
{
java.lang.StringBuffer commandBuffer;
int i;
com.renvonix.utils.AuditItem item;
object trace=com.renvonix.utils.Tracer.push(this,"addAuditDatabaseEntryWorker",new object [] {});try{
try {

// One buffer holds several statements, which are sent to the database together.
commandBuffer=new java.lang.StringBuffer();
for(i=0;i<items.Length;++i)
{

item=items[i];
commandBuffer.append("INSERT INTO ");
commandBuffer.append(auditDatabaseTableName);
commandBuffer.append(" (DateTime,Action,LoggingUser,ServerAlias,Amount,Status,Extra,InstanceID) VALUES(");
// Every value, the amount and success flag included, is passed through SQLHelper.quoteString; the
// table name is added unquoted.
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString(sqlDateFormatter.format(item.dateTime)));
commandBuffer.append(',');
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString(item.name));
commandBuffer.append(',');
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString(item.user.getUserName()));
commandBuffer.append(',');
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString(localServerAlias));
commandBuffer.append(',');
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString(com.ms.vjsharp.lang.StringImpl.valueOf(item.amount)));
commandBuffer.append(',');
// Success is stored as the string "1" or "0".
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString((item.success)?("1"):("0")));
commandBuffer.append(',');
// A null message or instance ID is written as an empty string.
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString((item.message==null)?(""):(item.message)));
commandBuffer.append(',');
commandBuffer.append(com.renvonix.utils.SQLHelper.quoteString((item.instanceID==null)?(""):(item.instanceID.ToString())));
commandBuffer.append(");");
// The batch is sent once it passes 4096 characters or at the last item; with three short items
// only the third triggers execute, sending all three at once. An empty array executes nothing.
if ((commandBuffer.length() > 4096) || (i==items.Length - 1))
{

localAdminDatabase.execute(commandBuffer.ToString());
// The buffer is cleared after each execute so the next batch starts empty.
commandBuffer.setLength(0);
}
}
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
// A failure is logged and the rest of the items in the array are not written.
com.renvonix.utils.ApplicationContext.logException(throwable);}}
finally{com.renvonix.utils.Tracer.pop(trace);}}


private com.renvonix.admin.AdminException  adminException(java.lang.Throwable exception)
{
object trace=com.renvonix.utils.Tracer.push(this,"adminException",new object [] {exception});try{

// An existing AdminException is returned as is; any other throwable is wrapped as its cause.
return (!(exception is com.renvonix.admin.AdminException))?(new com.renvonix.admin.AdminException(exception)):((com.renvonix.admin.AdminException)(exception));
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


private string  auditItemToString(com.renvonix.utils.AuditItem item)
{
object trace=com.renvonix.utils.Tracer.push(this,"auditItemToString",new object [] {item});try{

java.lang.StringBuffer buffer=new java.lang.StringBuffer();
// A new formatter is created per call, so no formatter state is shared between threads.
java.text.SimpleDateFormat df=new java.text.SimpleDateFormat("MM/dd/yy HH:mm:ss EEE");
// Fields are joined with semicolons, for example "01/02/03 04:05:06
// Thu;name;user;alias;0;SUCCESS;;" for an item with no message or instance ID.
buffer.append(df.format(item.dateTime));
buffer.append(';');
buffer.append(item.name);
buffer.append(';');
buffer.append(item.user.getUserName());
buffer.append(';');
buffer.append(localServerAlias);
buffer.append(';');
buffer.append(item.amount);
buffer.append(';');
if (item.success)
buffer.append("SUCCESS");
else 
buffer.append("FAIL");
buffer.append(';');
buffer.append((item.message!=null)?(item.message):(""));
buffer.append(';');
buffer.append((item.instanceID!=null)?(item.instanceID.ToString()):(""));
return buffer.ToString();
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @param name The name of the operation.
 * @param willModify Flag indicating that this operation will change the state */
private void  beginTransaction(string name, bool willModify, bool isInitializationEvent)
{
object trace=com.renvonix.utils.Tracer.push(this,"beginTransaction",new object [] {name,new java.lang.Boolean(willModify),new java.lang.Boolean(isInitializationEvent)});try{

// A profiling entry is pushed for each transaction, nested ones included.
com.renvonix.utils.Profiling.pushMethod(name);
// Modifying operations take the write lock and read-only ones the read lock; the lock is acquired
// before the nesting level is checked.
if (willModify)
transactionSynchronizer.lockWrite();
else 
transactionSynchronizer.lockRead();
// Only the outermost call, where the level goes from 0 to 1, records whether the transaction
// modifies state and marks an initialization thread; nested calls leave both unchanged.
if (transactionLockLevel++==0)
{

transactionWillModify=willModify;
if (isInitializationEvent)
com.renvonix.utils.ThreadPool.setThreadProperty(THREAD_PROPERTY_INITIALIZATION,java.lang.Boolean.TRUE,false);
}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/// <summary>
/// Allows the logon when no auxiliary provider is set. A provider exception is reported and the
/// logon is refused.
/// </summary>
private bool  checkAuxiliaryAuthentication(com.renvonix.utils.User user, string password)
{
bool allow;
object trace=com.renvonix.utils.Tracer.push(this,"checkAuxiliaryAuthentication",new object [] {user});try{
// The default is to allow, which is the answer when no provider is set.
allow=true;
try {

if (auxiliaryAuthenticationProvider!=null)
{

allow=auxiliaryAuthenticationProvider.allowLogon(user.getUserName(),password);
}
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
com.renvonix.utils.ApplicationContext.report(throwable,false,false);
// A throwing provider refuses the logon after the exception has been reported.
allow=false;
}
return allow;
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
private void  createServerRepository(com.renvonix.admin.BoundUser owner)
{
long started;
string repositoryName;
com.renvonix.repository.RepositoryIdentifier existingIdentifier;
com.renvonix.admin.UserContext context;
string information;
object trace=com.renvonix.utils.Tracer.push(this,"createServerRepository",new object [] {owner});try{

// The repository is created under a write transaction released in the finally below.
beginTransaction("createServerRepository",true,false);
try {

// The start time is taken so the audit can record how long creation took.
started=java.lang.System.currentTimeMillis();
repositoryName=getDefaultServerRepositoryName(owner);
existingIdentifier=systemWeb.getRepositoryIdentifierForName(repositoryName);
// An existing repository with the default name aborts creation; the catch below audits the failure
// and rethrows it as AdminException.
if (existingIdentifier!=null)
{

throw new com.renvonix.admin.AdminException("Repository "+repositoryName+" already exists for user "+owner.toShortestString(),false);
}
com.fenvovio.jgl.Sequence existingIds=systemInfoManager.searchForServerRepositories(owner);
// The first identifier found for the owner's server repositories is reused; a new GUID is made
// only when the search finds none.
com.renvonix.utils.Guid id=(!existingIds.isEmpty())?(((com.renvonix.utils.Guid)(existingIds.front()))):(com.renvonix.os.OSAdapter.getSingleton().createNewGuid());
com.renvonix.repository.RepositoryIdentifier identifier=new com.renvonix.repository.RepositoryIdentifier(id,repositoryName);
Publishing3 publishing=systemInfoManager.getRepositoryPublishing(owner,identifier);
java.io.File repositoryParent=systemInfoManager.addRepository(owner,identifier,publishing);
// The load is queued after the repository is registered, using the parent folder returned by
// addRepository.
queueRepositoryLoad(owner,identifier,repositoryParent,false);
context=com.renvonix.security.SecurityContext.getCurrentUserContext();
// Information records the acting user when a security context exists; otherwise it is null.
information=(context!=null)?("Added by "+context.getUser().getUserName()):(null);
long duration=java.lang.System.currentTimeMillis() - started;
com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_CREATE_SERVER_REPOSITORY,owner,duration,true,information);
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

// Every failure, including the duplicate check above, is audited as unsuccessful with the
// exception message.
com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_CREATE_SERVER_REPOSITORY,owner,false,throwable.getMessage());
// A new AdminException wraps even an existing AdminException here, unlike adminException.
throw new com.renvonix.admin.AdminException(throwable);
}
finally {endTransaction();}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


/** @throws AdminException */
[JavaThrownExceptions("1;com/renvonix/admin/AdminException;")]
private com.renvonix.admin.BoundUser  createUserAccount(com.renvonix.os.UserAccount userAccount, bool isRenvonixAdministrator, bool publishToAll, bool createServerRepository)
{
object trace=com.renvonix.utils.Tracer.push(this,"createUserAccount",new object [] {userAccount,new java.lang.Boolean(isRenvonixAdministrator),new java.lang.Boolean(publishToAll),new java.lang.Boolean(createServerRepository)});try{

// The BoundUser is built before the try so the failure audit below can name the user.
com.renvonix.admin.BoundUser userNode=new com.renvonix.admin.BoundUser(userAccount.userName,localServerAlias);
try {

// Creation, administrator flag, setup and the success audit run in that order; setupUser gets 0
// and the two flags from the caller.
authenticator.createUserAccount(userAccount);
authenticator.setUserAdministrator(userNode,isRenvonixAdministrator);
setupUser(userNode,0,publishToAll,createServerRepository);
com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_ADD_USER,userNode,true);
return userNode;
}
catch (System.Exception e){
java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);

// A failure is audited with its message before being rethrown as AdminException.
com.renvonix.utils.ApplicationContext.getSingleton().getAuditor().addDiscreteItem(AUDIT_ACTION_ADD_USER,userNode,false,throwable.getMessage());
throw adminException(throwable);
}
}
finally{com.renvonix.utils.Tracer.pop(trace);}}


}
}
