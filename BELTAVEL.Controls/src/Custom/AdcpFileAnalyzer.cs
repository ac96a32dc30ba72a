/*
 * Lists a folder's files and checks each one for PD0 ensemble recordings. SetPath must run first:
 * it clears Files and fills AllFiles. GetBasicFileInfo then adds one AdcpFileInfo to Files for
 * each entry in AllFiles. GetAdcpFileInfo is then called on each entry to decode its first,
 * middle, next and last ensembles into a Deployment, a start time and a day count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTAVEL.Data;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.Controls.Custom
{
    /// <summary>
    /// Holds the results for one file; the defaults stand for a file not yet found to hold
    /// recordings, with no deployment, time or day count.
    /// </summary>
    public class AdcpFileInfo
    {
        public string Name { get; set; }
        public string NameWithPath { get; set; }
        public long Size { get; set; }
        public bool IsAdcpFile { get; set; }
        public DateTime FirstEnsTime { get; set; }
        public double Days { get; set; }
        public Deployment Deployment { get; set; }

        public AdcpFileInfo()
        {
            Name = string.Empty;
            NameWithPath = string.Empty;
            Size = 0;
            IsAdcpFile = false;
            Deployment = null;
        }
    }

    public class AdcpFileAnalyzer
    {
        /// <summary>
        /// Null after a failed SetPath; GetBasicFileInfo's loop then throws, the error is
        /// swallowed, and Files stays empty.
        /// </summary>
        public FileInfo[] AllFiles;

        String _path = string.Empty;

        public List<AdcpFileInfo> Files = new List<AdcpFileInfo>();

        private Options _options = new Options();

        /// <summary>
        /// Returns an empty string on success, otherwise the exception message with the path and
        /// file list reset. Files is cleared before the listing, so old entries never mix with the
        /// new folder.
        /// </summary>
        public string SetPath(string path)
        {
            _path = path;
            Files.Clear();

            try
            {
                DirectoryInfo di = new DirectoryInfo(path);
                AllFiles = di.GetFiles();
            }
            catch (Exception e)
            {
                _path = string.Empty;
                AllFiles = null;
                return e.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Appends without clearing, so a second call without SetPath duplicates every entry; an
        /// exception stops the loop but keeps the entries already added.
        /// </summary>
        public void GetBasicFileInfo()
        {
            try
            {
                foreach (FileInfo file in AllFiles)
                {
                    AdcpFileInfo afi = new AdcpFileInfo();
                    afi.Name = file.Name;
                    afi.NameWithPath = file.Directory + @"\" + file.Name;
                    afi.Size = file.Length;
                    Files.Add(afi);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Writes its results into the given object; empty files are skipped, and any failure is
        /// swallowed, leaving IsAdcpFile false unless it was already set.
        /// </summary>
        public static void GetAdcpFileInfo(AdcpFileInfo file, Options options)
        {
            try
            {
                if (file.Size > 0)
                {
                    try
                    {
                        using (FileStream fileStream = new FileStream(file.NameWithPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        if (fileStream != null)
                        {
                            PD0Decoder _pd0Dec = new PD0Decoder(fileStream);

                            //Get the first ens.
                            PD0Ensemble ensFirst = _pd0Dec.First();
                            // A file counts as recordings only if its first ensemble decodes with
                            // a variable leader.
                            if (ensFirst != null && ensFirst.VariableLeader != null)
                            {
                                file.Deployment = new Deployment();
                                PD0Ensemble ensMiddle = _pd0Dec.Middle();
                                PD0Ensemble ensNext = _pd0Dec.Next();
                                PD0Ensemble ensLast = _pd0Dec.Last();

                                PD0ToAdcpConverter.PD0ToAdcp(ensFirst, file.Deployment, options);
                                PD0ToDeploymentConverter.PD0ToDeployment(ensFirst, ensLast, ensMiddle, ensNext, file.Deployment);

                                file.IsAdcpFile = true;
                                // Timestamp is taken as ticks; if the last ensemble comes 36 hours
                                // after the first, Days is 1.5, and with no last ensemble Days
                                // stays 0.
                                file.FirstEnsTime = new DateTime(ensFirst.VariableLeader.Timestamp);
                                if (ensLast != null)
                                {
                                    DateTime lastTime = new DateTime(ensLast.VariableLeader.Timestamp);
                                    TimeSpan ts = new TimeSpan();
                                    ts = lastTime - file.FirstEnsTime;
                                    file.Days = ts.TotalDays;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
