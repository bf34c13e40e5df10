/*
 * Runs report generation and opening for a caller-supplied path, catching any exception so it goes
 * to ai.Lt rather than propagating out of bq.
 */
using System;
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
    class Aki : Aaw
    {
        public void bq(string path)
        {
            try
            {
                GenerateAndOpenReport(path);
            }
            catch (Exception ex)
            {
                // Failure is not signalled to the caller; bq simply returns.
                ai.Lt(ex); return;
            }
        }
    }


}
