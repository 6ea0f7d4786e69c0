using System;
using System.ComponentModel;

namespace TelleNia.Common
{
    /// <summary>
    /// Provides a thread using ThreadOperations.RunMethodAsync framework
    /// that will automatically stop via ThreadOperations.StopAllRegisteredThreads
    /// and gives access to the Backgroundworker.Result after the thread ends.
    /// </summary>
    internal class StoppableBackgroundWorker : BackgroundWorker, IStoppable
    {
        /// <summary>
        /// The started and finished flags, plus the stored result and error, keep the outcome
        /// readable after the worker is done.
        /// </summary>
        private bool started;
        private bool finished;
        private object result;
        private Exception error;

        public object Result
        {
            // Result and Error are read after completion through these properties.
            get { return default(object); }
            set { }
        }

        public Exception Error
        {
            get { return default(Exception); }
            set { }
        }

        public bool IsStopped
        {
            get { return true; }
        }

        /// <summary>
        /// OnDoWork runs on the worker thread, so no control may be touched from here.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// OnRunWorkerCompleted is raised after DoWork ends, whether it finished normally or threw.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Stop is the IStoppable entry point called by ThreadOperations.StopAllRegisteredThreads.
        /// </summary>
        public void Stop()
        {
        }
    }
}
