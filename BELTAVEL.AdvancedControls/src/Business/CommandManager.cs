using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace BELTAVEL.AdvancedControls.Business
{
    // Comments: StringCollection can be found in System.Collections.Specialized
    /// <summary>
    /// Class to manage/track most recently used commands
    /// </summary>
    public class CommandManager
    {
        private const int MAX_COMMANDS = 10;
        private StringCollection _mostRecentlyUsedCommands;

        /// <summary>
        /// Constructor to initialize class
        /// </summary>
        /// <param name="mostRecentlyUsedCommands"></param>
        public CommandManager(StringCollection mostRecentlyUsedCommands)
        {
            _mostRecentlyUsedCommands = mostRecentlyUsedCommands;
        }

        /// <summary>
        /// Add command to MRU
        /// </summary>
        /// <param name="cmd"></param>
        public void AddCommandToMRU(string cmd)
        {
            if (_mostRecentlyUsedCommands != null)
            {
                _mostRecentlyUsedCommands.Remove(cmd);
                _mostRecentlyUsedCommands.Insert(0, cmd);
                while (_mostRecentlyUsedCommands.Count > MAX_COMMANDS)
                {
                    _mostRecentlyUsedCommands.RemoveAt(MAX_COMMANDS);
                }
            }
        }

        /// <summary>
        /// Get recent commands from MRU
        /// </summary>
        /// <returns></returns>
        public List<string> GetRecentCommandsFromMRU()
        {
            var result = new List<string>();
            var captions = _mostRecentlyUsedCommands;

            if (captions != null)
            {
                for (var i = 0; i < captions.Count; i++)
                {
                    if (!String.IsNullOrEmpty(captions[i]))
                    {
                        result.Add(captions[i]);
                    }
                }
            }

            return result;
        }
    }
}
