/*
 * A read-only value shown as a pair of labels: the number on the left and its units abbreviation
 * on the right. UiHelper fills both texts from the setting named by the control's Tag.
 */
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class ValueUnitsControl : UserControl
    {
        private Label labelValue;
        private Label labelUnits;

        public ValueUnitsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text of the value label
        /// </summary>
        public string textValue
        {
            get { return labelValue.Text; }
            set { labelValue.Text = value; }
        }

        /// <summary>
        /// Text of the units label
        /// </summary>
        public string textUnits
        {
            get { return labelUnits.Text; }
            set { labelUnits.Text = value; }
        }

        private void InitializeComponent()
        {
            this.labelValue = new Label();
            this.labelUnits = new Label();
            this.SuspendLayout();
            // 
            // labelValue
            // 
            this.labelValue.Dock = DockStyle.Fill;
            this.labelValue.Name = "labelValue";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelUnits
            // 
            this.labelUnits.AutoSize = true;
            this.labelUnits.Dock = DockStyle.Right;
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ValueUnitsControl
            // 
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelUnits);
            this.Name = "ValueUnitsControl";
            this.Size = new System.Drawing.Size(120, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
