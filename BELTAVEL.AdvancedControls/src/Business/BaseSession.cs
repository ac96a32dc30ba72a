namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Common base of the sessions SessionManager keeps.
    /// </summary>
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
