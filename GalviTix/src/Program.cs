/*
 * Runs Main, built from the command-line arguments, as the message loop; any exception that
 * escapes it ends the program without a message.
 */
using System;
using System.Windows.Forms;

namespace GalviTix
{
  static class Program
  {
    [STAThread]
    static void Main(string[] args)
    {
      try
      {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new Main(args));
      }
      catch (Exception)
      {
      }
    }
  }
}
