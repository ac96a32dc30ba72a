/*
 * Dialog that lists the files of a chosen folder with what the file analyzer finds in each: size,
 * whether it holds PD0 ensembles, the first ensemble's time and the days the recording spans.
 * The folder is picked with Browse or typed into the path box and confirmed with Enter.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using BELTAVEL.Controls.Custom;
using BELTAVEL.Data;

namespace GalviTix.Controls
{
    public partial class AdcpFileBrowser : Form
    {
        private readonly AdcpFileAnalyzer _analyzer = new AdcpFileAnalyzer();
        private readonly Options _options = new Options();

        public AdcpFileBrowser()
        {
            InitializeComponent();
        }

        private void ListFolder(string path)
        {
            listViewFiles.Items.Clear();
            string error = _analyzer.SetPath(path);
            if (error.Length > 0)
            {
                MessageBoxEx.Error(error);
                return;
            }
            _analyzer.GetBasicFileInfo();
            foreach (AdcpFileInfo file in _analyzer.Files)
            {
                AdcpFileAnalyzer.GetAdcpFileInfo(file, _options);
                ListViewItem item = new ListViewItem(file.Name);
                item.SubItems.Add(file.Size.ToString("N0"));
                item.SubItems.Add(file.IsAdcpFile ? "PD0" : "-");
                item.SubItems.Add(file.IsAdcpFile ? file.FirstEnsTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) : string.Empty);
                item.SubItems.Add(file.IsAdcpFile ? file.Days.ToString("F2") : string.Empty);
                listViewFiles.Items.Add(item);
            }
        }

        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = textBoxPath.Text };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxPath.Text = dlg.SelectedPath;
                ListFolder(dlg.SelectedPath);
            }
        }

        private void TextBoxPath_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                ListFolder(textBoxPath.Text);
            }
        }
    }
}
