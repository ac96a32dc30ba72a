/*
 * Common base of the sessions SessionManager keeps. A session is in use from its creation until the
 * window that shows it closes and clears InUse; SessionManager then calls Cleanup and drops it.
 */
namespace BELTAVEL.AdvancedControls.Business
{
    public abstract class BaseSession
    {
        protected BaseSession()
        {
            InUse = true;
        }

        /// <summary>
        /// True while a window still shows this session.
        /// </summary>
        public bool InUse { get; set; }

        /// <summary>
        /// Releases what the session subscribed to or holds open.
        /// </summary>
        public abstract void Cleanup();
    }
}
