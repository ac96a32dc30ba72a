using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.XML;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Working folder controller
    /// </summary>
    public class WorkingFolder
    {
        /// <summary>
        /// Initalize class
        /// </summary>
        /// <param name="defaultPath">default path to use</param>
        /// <param name="subPath"></param>
        public WorkingFolder(string defaultPath, string subPath = "SentinelV")
        {
            string path = defaultPath;

            if (!Directory.Exists(path))
            {
                path = string.Empty;
            }

            // Set working folder to last used path or default
            // default to My Documents\SentinelV
            Path = string.IsNullOrEmpty(path) ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + subPath : path;
            CreateFolder(Path, false);
        }

        /// <summary>
        /// Standard XML node name
        /// </summary>
        public static string WorkingFolderNode = "WorkingFolder";

        /// <summary>
        /// Standard XML attribute name to store the path
        /// </summary>
        public static string PathAttribute = "Path";


        /// <summary>
        /// Getter/setting for working path
        /// </summary>
        public string Path { get; set; }


        /// <summary>
        /// Create the folder with error message
        /// </summary>
        /// <param name="name"></param>
        /// <param name="showError"></param>
        /// <returns></returns>
        public static bool CreateFolder(string name, bool showError = true)
        {
            var info = new DirectoryInfo(name);
            try
            {
                if (!info.Exists)
                {
                    info.Create();
                }

                return true;
            }
            catch (Exception e)
            {
                if( showError)
                   MessageBoxEx.Error(string.Format("{0} {1} ({2})", CommonStrings.CommonStrings.Err_CannotCreateDirectory, name, e.Message));
            }

            return false;
        }


        /// <summary>
        /// Select a working folder and store in the settings
        /// </summary>
        public bool SelectFolder()
        {
            DialogResult result;

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = CommonStrings.CommonStrings.SelectWorkingFolder;

            do
            {
                dlg.SelectedPath = Path;
                result = dlg.ShowDialog();
            } while (result == DialogResult.OK && !Directory.Exists(dlg.SelectedPath));

            if (result == DialogResult.OK)
            {
                Path = dlg.SelectedPath;
                dlg.Dispose();
                return true;
            }

            dlg.Dispose();
            return false;
        }

        /// <summary>
        /// Get the working path from XML.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static string XmlToWorkingFolder(XmlNode node)
        {
            return XmlHelper.GetNodeAttribute(node, PathAttribute, "");
        }

        /// <summary>
        /// Store working path into XML
        /// </summary>
        /// <param name="node"></param>
        /// <param name="path"></param>
        public static void WorkingFolderToXml(XmlNode node, string path)
        {
            try
            {
                ((XmlElement)node).SetAttribute(PathAttribute, path);

            }
            catch (Exception)
            {

            }
        }
    }
}
