/*
 * Keeps one process-wide list of sessions and releases them. RemoveClosedSessions cleans up and
 * drops each session whose InUse is false, while RemoveAllSessions clears InUse and does the same
 * for every session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELTAVEL.Communications;
using BELTAVEL.Data;
using BELTAVEL.Controls;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.AdvancedControls.Business
{
    public static class SessionManager
    {
        public static List<BaseSession> Sessions { get; private set; }

        static SessionManager()
        {
            Sessions = new List<BaseSession>();
        }

        public static void AddSession(BaseSession session)
        {
            Sessions.Add(session);
        }

        public static void RemoveClosedSessions()
        {
            // Walking from the end lets RemoveAt run without shifting entries not yet visited.
            for (int i = Sessions.Count-1; i >= 0; i--)
            {
                if (!Sessions[i].InUse)
                {
                    Sessions[i].Cleanup();
                    Sessions.RemoveAt(i);
                    // Two collect-and-wait rounds after each removal let pending finalizers, such
                    // as Session's, run before the next session is handled.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        public static void RemoveAllSessions()
        {
            for (int i = Sessions.Count-1; i >= 0; i--)
            {
                if (Sessions[i].InUse)
                    Sessions[i].InUse = false;
                Sessions[i].Cleanup();
                Sessions.RemoveAt(i);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
