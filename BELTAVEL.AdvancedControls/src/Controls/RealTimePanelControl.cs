using System.Windows.Forms;
using BELTAVEL.Communications;
using BELTAVEL.Controls;
using BELTAVEL.Controls.Common;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// This class is a base class for all ADVANCED controls that operate uniquely on real-time data.  This
    /// forces the implementation of common methods among all real-time UserControls so that they can 
    /// be displayed and hidden commonly in an base container without having specific knowledge of each instance.
    ///
    /// Any controls that intend to operate on the real-time data should be using this class as their
    /// base class instead of UserControl.
    /// </summary>
    public class RealTimePanelControl: System.Windows.Forms.UserControl
    {

        #region Virtual interface methods and callback functions

        /// <summary>
        /// These delegates are used by any class that must enable or disable controls.  This is normally because
        /// they are in a "modal" situation where other portions of the application cannot be affected.
        /// This method is not thread-safe.
        /// </summary>
        /// <param name="enable">if true, turns on the controls (makes them active).  If False, turns off the controls.</param>
        public delegate void EnableControlsCallBack(bool enable);
        /// <summary>
        /// This function is set by the main application to a function which can enable or disable other controls
        /// in the application as needed.  This allows the System Test panel to change control states
        /// from other parts of the application when needed.
        /// </summary>
        public EnableControlsCallBack EnableControlsFunction = null;

        /// <summary>
        /// This method is not thread-safe.
        /// </summary>
        /// <param name="enable">if true, enables the controls in the panel and hides the cover.</param>
        public void EnableOtherControls(bool enable)
        {
            if (EnableControlsFunction != null)
            {
                EnableControlsFunction(enable);
            }
            else
            {
                if (TransparentPanel != null)
                {
                    this.TransparentPanel.Visible = !enable;
                }
            }
            if (pausableObject != null)
            {
                if (enable)
                {
                    pausableObject.Resume();
                }
                else
                {
                    pausableObject.Pause();
                }
            }
            
        }
    #endregion Virtual interface methods

        #region Constructor, destructor, initializer

        /// <summary>
        /// Cleanup references for immediate garbage collection on close
        /// </summary>
        ~RealTimePanelControl()
        {
            Cleanup();
        }

        /// <summary>
        ///
        /// Cleanup references for immediate garbage collection on close.
        /// This MUST be done to ensure that code calling AdvancedPanel.Close() does
        /// not actually CLOSE the panel, or all references are lost.
        ///
        /// </summary>
        public virtual void Cleanup()
        {
            Port = null;
            Deployment = null;
            Options = null;
            TransparentPanel = null;
        }

        #endregion Constructor, Destructor, and Initializer

        public AdcpType AdcpType = AdcpType.Unknown;
        public IPauseableObject pausableObject = null;
        
        // Transparent panel "gray out" to obscure the Advanced Panel when it is NOT open.
        public TransparentPanel TransparentPanel = null;

        // References to the active port, current deployment options and advanced options.
        public BasePort Port = null;
        public BELTAVEL.Data.Deployment Deployment = null;
        public BELTAVEL.Data.Options Options = null;
    }
}
