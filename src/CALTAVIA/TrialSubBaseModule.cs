/*
 * Base for trial sub-modules. It holds the shared DataTrialRun reference that subclasses assign in
 * Init, a requesting lock and a login flag. Its config-load, request and prompt-count hooks are
 * empty by default.
 */
using UnityEngine;

namespace CALTAVIA
{
    public abstract class TrialSubBaseModule
    {
        protected DataTrialRun cachedData;
        protected bool isRequesting = false;
        protected bool hasLogined = false;
        public abstract void Init();
        public abstract void UpdateShow();

        protected void SetRequestingLock()
        {
            isRequesting = true;
        }

        /// <summary>
        /// Public, while setting the lock is protected, so code outside the module clears the lock
        /// once the request it guarded has finished.
        /// </summary>
        public void ReleaseRequestingLock()
        {
            isRequesting = false;
        }

        public virtual void OnLoginSuccess()
        {
            hasLogined = true;
        }

        public virtual void OnConfigLoaded(bool isFirstLoad)
        {

        }

        public virtual void RequestData(ETrialRequestType type, object parameter)
        {

        }

        public virtual int GetPromptCount()
        {
            return 0;
        }
    }
}
