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
            get { return result; }
            set { result = value; }
        }

        public Exception Error
        {
            get { return error; }
            set { error = value; }
        }

        public bool IsStopped
        {
            get { return finished || !started; }
        }

        /// <summary>
        /// OnDoWork runs on the worker thread, so no control may be touched from here.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            started = true;
            ThreadOperations.Register(this);
            base.OnDoWork(e);
        }

        /// <summary>
        /// OnRunWorkerCompleted is raised after DoWork ends, whether it finished normally or threw.
        /// </summary>
        protected override void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            finished = true;
            ThreadOperations.Unregister(this);
            Error = e.Error;
            Result = e.Error == null && !e.Cancelled ? e.Result : null;
            base.OnRunWorkerCompleted(e);
        }

        /// <summary>
        /// Stop is the IStoppable entry point called by ThreadOperations.StopAllRegisteredThreads.
        /// </summary>
        public void Stop()
        {
            if (IsBusy && WorkerSupportsCancellation)
                CancelAsync();
            finished = true;
            ThreadOperations.Unregister(this);
        }
    }
}
