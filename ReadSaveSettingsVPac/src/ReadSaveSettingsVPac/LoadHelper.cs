/*
 * Collects progress and error callbacks for the owning window: each progress fraction moves its
 * progress bar, and any error message latches a failure flag and keeps the latest text for
 * GetLoadResult and LastErrMsg.
 */
using AlleNix;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace ReadSaveSettingsVPac
{
    class LoadHelper : IREPSProgressCallback, IREPSErrorCallback
    {
        private bool LoadError = false;
        private MainWindow parent;
        public bool Silent { get; set; }
        public string LastErrMsg { get; set; }

        public LoadHelper(MainWindow parent)
        {
            this.parent = parent;
            Silent = true;
            LastErrMsg = "";
        }

        void IREPSProgressCallback.REPSProgress(double ZeroToOne)
        {
            SOLVEREN.EXOlib.SyncThread();
            // Scales the fraction to percent, e.g. 0.25 gives 25.
            parent.pbar.Value = (ZeroToOne * 100);
        }

        void IREPSErrorCallback.REPSErrorMessage(string msg)
        {
            SOLVEREN.EXOlib.SyncThread();
            LoadError = true;
            LastErrMsg = msg;
        }

        public bool GetLoadResult()
        {
            return !LoadError;
        }
    }
}
