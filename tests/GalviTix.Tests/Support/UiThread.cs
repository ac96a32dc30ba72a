/*
 * One thread with a Windows Forms message loop, shared by the tests that drive forms and controls.
 * Run hands a piece of work to that thread and waits for its result; WaitFor polls a condition
 * there until it holds or the time runs out, so background work can post its results meanwhile.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace GalviTix.Tests.Support
{
    public static class UiThread
    {
        private static readonly Lazy<Control> Marshal = new Lazy<Control>(Start, LazyThreadSafetyMode.ExecutionAndPublication);

        public static void Run(Action action)
        {
            Marshal.Value.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)Marshal.Value.Invoke(func);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!Run(condition))
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        private static Control Start()
        {
            Control marshal = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                marshal = new Control();
                IntPtr handle = marshal.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true, Name = "UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return marshal;
        }
    }
}
