/*
 * Template for one store operation run against the cache: execute opens the cache, runs
 * setCachePrerequisites, then cache.resolve, then updateCache, then commits. Any exception cancels
 * the cache and is rethrown as a StoreException, and cache.end and the profiler pop run on every
 * path.
 */
using System;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.repository.sql {

using com.renvonix.utils;
using com.renvonix.repository.store;

public abstract class StoreOperation : SQLStoreComponent {

	private readonly CacheManager cache;
	private readonly String callingMethod;
	private readonly bool willUpdate;
	private readonly IBusyBodyItem busyBody;
	   
   public StoreOperation(CacheManager cache, String callingMethod, bool willUpdate, IBusyBodyItem busyBody) {
      this.cache          = cache;
      this.callingMethod  = callingMethod;
      this.willUpdate     = willUpdate;
      this.busyBody       = busyBody;
   }
   
	public void execute(){
		object profilerToken = Profiling.pushMethod("STORE."+callingMethod);
		
		cache.begin(willUpdate, busyBody);
		
		try {
			// Subclasses must name what they need here, because resolve runs next and updateCache
			// works on its result.
			setCachePrerequisites(cache);
			cache.resolve();
			updateCache(cache);
			cache.commit();
		} catch (System.Exception wThrown){
			Throwable thrown=com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(wThrown);
			// Cancel comes before throwStoreException, which never returns normally, so the cache
			// is cancelled before the error leaves execute.
			cache.cancel();
			throwStoreException(thrown);
		} finally {
			cache.end();
			Profiling.popMethod(profilerToken);
		}
	}

	public abstract void setCachePrerequisites(ICacheManipulator cache);
	public abstract void updateCache(ICacheManipulator cache);
}
}
