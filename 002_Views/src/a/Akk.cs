/*
 * Reports the busy indicator's state and forwards export work to A with the fixed caption text
 * "Exporting...", returning the task A produces.
 */
using System;
using System.Threading.Tasks;
using Norvatec.Framework.IO;
using Norvatec.Framework.Messaging;
using Norvatec.Framework.Logging;
using Norvatec.Windows.Wpf.Sys;

using System.Windows;
using Norvatec.Windows.Wpf.Messaging;
using Norvatec.Framework;
using Norvatec.Framework.Data;
using static Norvatec.Windows.Wpf.Sys.Sys;
using System.Windows.Controls;

namespace a
{
    class Akk : Aax
    {
        public bool al()
        {
            // Queried fresh on each call; nothing is cached here.
            return Active.BusyIndicator.IsBusy;
        }
        public Task dw(Action action)
        {
            return A(action, "Exporting...");
        }
    }

}
