/*
 * The command box of the terminal's bottom strip: an editable combo box filling the control, where
 * a command is typed and the recent commands drop down. The terminal reads and clears its text,
 * refills its list when it drops down, and treats a click on the control around it as Send.
 */
using System.Windows.Forms;

namespace BELTAVEL.AdvancedControls.Controls {
  public class CommandHistoryControl : UserControl {
    public ComboBox comboBox;

    public CommandHistoryControl() {
      this.comboBox = new ComboBox();
      this.SuspendLayout();
      this.comboBox.DropDownStyle = ComboBoxStyle.DropDown;
      this.comboBox.Dock = DockStyle.Fill;
      this.comboBox.Name = "comboBox";
      this.comboBox.TabIndex = 0;
      this.Controls.Add(this.comboBox);
      this.Name = "CommandHistoryControl";
      this.Size = new System.Drawing.Size(200, 23);
      this.ResumeLayout(false);
    }
  }
}
