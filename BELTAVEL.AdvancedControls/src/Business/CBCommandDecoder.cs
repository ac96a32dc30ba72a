using System;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Class to track Cb command and inform when a new baud rate is detected
    /// </summary>
    public class CBCommandDecoder
    {
        /// <summary>
        /// Event handler, indicates a new CB command was seen
        /// </summary>
        /// <param name="baud"></param>
        public delegate void OnGotCBHandler(int baud);

        /// <summary>
        /// Event to indicate a new baut was seen
        /// </summary>
        public event OnGotCBHandler OnGotCB;

        /// <summary>
        /// Command list passed into match
        /// </summary>
        private readonly char[] _cblist = new char[] { 'c', 'b', 'C', 'B' };

        /// <summary>
        /// Command string collected
        /// </summary>
        private string _cb = string.Empty;

        /// <summary>
        /// Command complete so we can inform
        /// </summary>
        private string _cmd = string.Empty;


        /// <summary>
        /// Constructor to intialize class
        /// </summary>
        public CBCommandDecoder()
            : base()
        {
        }

        /// <summary>
        /// Verify current byte is CB command
        /// </summary>
        /// <param name="data"></param>
        public void VerifyCB(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                char c = (char)data[i];
                CheckCB(c);
            }
        }

        /// <summary>
        /// Inform parents of new command
        /// </summary>
        private void UpdateOnCBCommand()
        {
            if (_cmd.Length < 5) return;

            if ((_cmd[0] != 'c' && _cmd[0] != 'C') ||
                (_cmd[1] != 'b' && _cmd[1] != 'B'))
            {
                return;
            }

            _cmd = _cmd.Remove(0, 2);
            _cmd = _cmd.Trim();

            if (_cmd.Length >= 3)
            {
                int[] bauds = new int[]{1200,2400,4800,9600,19200,38400,57600,115200 };

                int index = (_cmd[0]-'0') - 1;
                int baud = 0;
                
                if (index >= 0 && index < bauds.Length && _cmd[1] == '1' && _cmd[2] == '1')
                {
                    baud = bauds[index];
                }
                else
                {
                    return;
                }

                OnGotCB.Invoke(baud);
            }
        }

        /// <summary>
        /// Check the next character
        /// </summary>
        /// <param name="c"></param>
        private void CheckCB(char c)
        {
            char cc = Char.ToLower(c);

            if (c == 8)
            {
                if (_cb.Length > 0)
                {
                    _cb = _cb.Remove(_cb.Length - 1);
                }
            }
            else if (c == 0)
            {
                _cb = String.Empty;
            }
            else if( c == '\n')
            {
                string ret = _cb;

                _cb = string.Empty;

                ret = ret.Replace(" ", "");

                if( ret.Contains("err"))
                {
                  return;
                }

                if( ret.Contains("---") || !ret.Contains("cb") )
                {
                    return;
                }
                
                int idx = ret.IndexOf("cb");

                _cmd = ret.Substring(idx);

                // Inform subscriber to update port
                UpdateOnCBCommand();
            }
            else
            {
                _cb += cc;
            }
        }
    }
}
