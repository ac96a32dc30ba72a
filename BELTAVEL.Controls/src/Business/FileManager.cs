/*
 * Keeps a most-recently-used file list, held by an IFileSettings store and split by FileType. Each
 * entry is stored as the type number, a comma and the path, newest first. A bare path with no
 * comma is an older form and is read as a Data file. Adding or removing drops both forms of the
 * name first, so a file appears at most once. Each change calls UpdateMRUFFlag, but only AddFile
 * also calls Save.
 */
namespace BELTAVEL.Controls.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// These numbers are written into stored entries, so changing them would misread lists that are
    /// already saved.
    /// </summary>
    public enum FileType { Data = 0, Plan = 1 };

    public class FileManager
    {
        private readonly IFileSettings _fileSettings;

        public int MAX_RECENT_FILES { get; set; }

        public FileManager(IFileSettings settings)
        {
            this.MAX_RECENT_FILES = 20;
            _fileSettings = settings;
        }

        public void AddFile(string name, FileType fileType = FileType.Data)
        {
            AddFileToMRU(name, fileType);
            _fileSettings.Save();
        }

        public void RemoveFile(string name, FileType fileType = FileType.Data)
        {
            var MruList = _fileSettings.GetMostRecentlyUsedFiles();
            // A null list means nothing is stored; the method returns without flagging a change.
            if (MruList == null) return;

            // Remove files with no extension info - backward compatibility.
            MruList.Remove(name);

            // Remove the file based on the type.
            name = ((int)fileType).ToString() + "," + name;
            // For Plan and "a.pln", the removed entry is "1,a.pln".
            MruList.Remove(name);

            // The change is flagged but not saved here, unlike AddFile.
            _fileSettings.UpdateMRUFFlag();
        }

        public void AddFileToMRU(string name, FileType fileType)
        {
            var MruList = _fileSettings.GetMostRecentlyUsedFiles();
            if (MruList == null) return;

            // Remove files with no extension info - backward compatibility.
            MruList.Remove(name);

            // Remove the file based on the type.
            name = ((int)fileType).ToString() + "," + name;
            // StringCollection.Remove drops only the first match; because every add removes before
            // inserting, only one copy ever exists.
            MruList.Remove(name);

            // Add at the front of the list.
            MruList.Insert(0, name);

            _fileSettings.UpdateMRUFFlag();
        }

        public void RemoveLast(FileType fileType)
        {
            var MruList = _fileSettings.GetMostRecentlyUsedFiles();
            if (MruList != null)
            {
                // Scans from the end, so only the oldest entry of the given type is removed.
                for (int i2 = MruList.Count - 1; i2 >= 0; i2--)
                {
                    string str = MruList[i2];
                    string ss = ((int)fileType).ToString() + ",";
                    if (!string.IsNullOrEmpty(str))
                    {
                        int p = str.IndexOf(',');
                        if (str.StartsWith(ss, StringComparison.Ordinal))
                        {
                            MruList.Remove(str);
                            return;
                        }
                        else
                        {
                            // Entries without a comma count only as Data files.
                            if (p == -1 && ((int)fileType == (int)FileType.Data))
                            {
                                MruList.Remove(str);
                                return;
                            }
                        }
                    }
                } // for
            }
        }

        public List<String> GetRecentFileCollectionFromMRU(FileType fileType = FileType.Data)
        {
            var filenames = new List<String>();

            var MruList = _fileSettings.GetMostRecentlyUsedFiles();
            if (MruList != null)
            {
                // The result keeps the stored order, so it is newest first.
                for (int i2 = 0; i2 < MruList.Count; i2++)
                {
                    string str = MruList[i2];
                    string ss = ((int)fileType).ToString() + ",";
                    if (!string.IsNullOrEmpty(str))
                    {
                        int p = str.IndexOf(',');
                        if (str.StartsWith(ss, StringComparison.Ordinal))
                        {
                            // Everything up to the first comma is cut, so "1,report.pln" gives
                            // "report.pln".
                            str = str.Substring(p + 1);
                            filenames.Add(str);
                        }
                        else
                        {
                            if (p == -1 && ((int)fileType == (int)FileType.Data))
                            {
                                filenames.Add(str);
                            }
                        }
                    }
                }
            }
            // An empty list, never null, is returned when nothing is stored.
            return filenames;
        }

    }
}
