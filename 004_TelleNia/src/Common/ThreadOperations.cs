using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CommonTypes;

namespace TelleNia.Common
{
    /// <summary>
    /// Provides static methods to help deal with common threading scenarios:
    /// of shortcut methods to write 1 time background threads with callbacks.
    /// </summary>
    public class ThreadOperations
    {
        /// <summary>
        /// Shared by every thread that registers: Register, Unregister and StopAllRegisteredThreads
        /// all go through this one static list.
        /// </summary>
        private static List<IStoppable> threads = new List<IStoppable>();
        /// <summary>
        /// Starts as Running; StopAllRegisteredThreads and ResetRunningState move the class between
        /// running and stopped.
        /// </summary>
        private static ThreadState state = ThreadState.Running;
        /// <summary>
        /// -1 means no UI thread has been captured yet; managed thread ids are positive, so -1
        /// never matches a real thread.
        /// </summary>
        private static int uiThreadId = -1;

        /// <summary>
        /// Generic asynchronous class that is called when there is no need to wait for the
        /// thread completion or handle an exception
        /// </summary>
        /// <param name="doWorkDelegate">Delegate containing the code to run on the worker thread.</param>
        public static void RunMethodAsync(CommonTypes.Action doWorkDelegate)
        {
            RunMethodAsync(doWorkDelegate, null);
        }

        /// <summary>
        /// Generic asynchronous method that is called when there is no need to wait for the
        /// thread completion.
        /// </summary>
        /// <param name="doWorkDelegate">Delegate containing the code to run on the worker thread.</param>
        /// <param name="doWorkExceptionDelegate">Delegate containing code to run if there is an exception</param>
        public static void RunMethodAsync(CommonTypes.Action doWorkDelegate, System.Action<Exception> doWorkExceptionDelegate)
        {
            RunMethodAsync(doWorkDelegate, doWorkExceptionDelegate, null, null);
        }

        /// <summary>
        /// Run a method in the background and pass a completion response back to the UI thread.
        ///
        /// This method can be called with both a control and delegate for the control at the same time invokes
        /// the delegate if the call occurs on the UI thread, and Begin/Invokes if not..
        /// </summary>
        /// <param name="doWorkDelegate"></param>
        /// <param name="doWorkExceptionDelegate"></param>
        /// <param name="runWorkerCompletedDelegate"></param>
        /// <param name="invokeControl"></param>
        public static void RunMethodAsync(CommonTypes.Action doWorkDelegate, System.Action<Exception> doWorkExceptionDelegate,
            CommonTypes.Action runWorkerCompletedDelegate, Control invokeControl)
        {
            RunMethodAsync<object>(() =>
            {
                doWorkDelegate();
                return null;
            }, doWorkExceptionDelegate, runWorkerCompletedDelegate == null ? null : new System.Action<object>(o => runWorkerCompletedDelegate()), invokeControl);
        }

        /// <summary>
        /// Run a method in the background and pass a completion response back to the UI thread.
        ///
        /// This method can be  called with both a control and delegate for the control at the same time invokes
        /// the delegate if the call occurs on the UI thread, and Begin/Invokes if not..
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doWorkDelegate"></param>
        /// <param name="doWorkExceptionDelegate"></param>
        /// <param name="runWorkerCompletedDelegate"></param>
        /// <param name="invokeControl"></param>
        public static void RunMethodAsync<T>(CommonTypes.Func<T> doWorkDelegate,
            System.Action<Exception> doWorkExceptionDelegate, System.Action<T> runWorkerCompletedDelegate, Control invokeControl)
        {
            StoppableBackgroundWorker worker;
            RunMethodAsync(doWorkDelegate, doWorkExceptionDelegate, runWorkerCompletedDelegate, invokeControl, out worker);
        }

        /// <summary>
        /// Has the function run asynchronously, allow no cancel. can wait for return.
        /// catch the exception
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doWorkDelegate"></param>
        /// <param name="doWorkExceptionDelegate"></param>
        /// <param name="runWorkerCompletedDelegate"></param>
        public static void RunMethodAsync<T>(CommonTypes.Func<T> doWorkDelegate,
            System.Action<Exception> doWorkExceptionDelegate,
            System.Action<T> runWorkerCompletedDelegate)
        {
            RunMethodAsync(doWorkDelegate, doWorkExceptionDelegate, runWorkerCompletedDelegate, null);
        }

        /// <summary>
        /// Run a method in the background and pass a completion response back to the UI thread.
        ///
        /// This method can be called with both a control and delegate for the control at the same time invokes
        /// the delegate if the call occurs on the UI thread, and Begin/Invokes if not.  This is the private
        /// version that takes the background thread as an out argument instead of returning it.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doWorkDelegate">Delegate containing the code to run on the worker thread.</param>
        /// <param name="doWorkExceptionDelegate">Delegate containing code to run if an exception occurs</param>
        /// <param name="runWorkerCompletedDelegate">Delegate containing code to run after work is completed.</param>
        /// <param name="invokeControl">Control that allows the code to detect if it's on the UI thread, and
        /// will Invoke the delegate if not.</param>
        /// <param name="worker">Out argument of the StoppableBackgroundWorker that contains this worker thread. Should
        /// only be used in the case where you are spawning code that generates multiple workers.</param>
        internal static void RunMethodAsync<T>(CommonTypes.Func<T> doWorkDelegate,
            System.Action<Exception> doWorkExceptionDelegate,
            System.Action<T> runWorkerCompletedDelegate,
            Control invokeControl,
            out StoppableBackgroundWorker worker)
        {
            // An out parameter must be assigned on every path, so worker is set to null first.
            worker = null;
            // After StopAllRegisteredThreads no new work starts until ResetRunningState.
            if (state != ThreadState.Running)
                return;

            worker = new StoppableBackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += (sender, e) => e.Result = doWorkDelegate();
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Cancelled)
                    return;
                CommonTypes.Action callback;
                if (e.Error != null)
                    callback = doWorkExceptionDelegate == null ? (CommonTypes.Action)(() => Log.Write(e.Error)) : () => doWorkExceptionDelegate(e.Error);
                else if (runWorkerCompletedDelegate != null)
                    callback = () => runWorkerCompletedDelegate((T)e.Result);
                else
                    return;

                if (invokeControl != null)
                    InvokeIfRequired(invokeControl, callback);
                else
                    callback();
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Run a method asynchronously but block and return a return value to the caller.  The function call is
        /// done on the background thread.
        /// </summary>
        /// <typeparam name="T">Return type from the method to call asynchronously</typeparam>
        /// <param name="doWorkDelegate">Closure to what we want to call asynchronously</param>
        /// <returns>A return value from the function T</returns>
        public static T RunMethodAsyncAndBlock<T>(CommonTypes.Func<T> doWorkDelegate)
        {
            // The caller's thread waits here until the background call returns its value.
            return RunMethodAsync(doWorkDelegate).WaitForReturn();
        }

        /// <summary>
        /// Run a method asynchronously and that stores an handle to that method. The handle is a wrapper over
        /// the alerted thread and is a monitor object that is waitable.  A caller can
        /// wait on the handle by calling WaitForReturn() to get the return value from the
        /// method.
        /// </summary>
        /// <typeparam name="T">Return type from the method to call asynchronously</typeparam>
        /// <param name="doWorkDelegate">Closure to what we want to call asynchronously</param>
        /// <returns>Handle of return type T.</returns>
        public static AsyncMethodHandle<T> RunMethodAsync<T>(CommonTypes.Func<T> doWorkDelegate)
        {
            // The returned handle is the only way to get the result later, through WaitForReturn.
            return new AsyncMethodHandle<T>(doWorkDelegate);
        }

        /// <summary>
        /// Runs the delegate directly or hands it off, depending on which thread calls it; see
        /// IsUiThreadCurrent.
        /// </summary>
        public static T RunMethodIfRequired<T>(CommonTypes.Func<T> doWorkDelegate)
        {
            // On the UI thread the work goes to a background thread; elsewhere it runs in place.
            return IsUiThreadCurrent() ? RunMethodAsyncAndBlock(doWorkDelegate) : doWorkDelegate();
        }

        public static void RunMethodIfRequired(CommonTypes.Action doWorkDelegate)
        {
            RunMethodIfRequired<object>(() =>
            {
                doWorkDelegate();
                return null;
            });
        }

        /// <summary>
        /// A monitored background thread. Create's the call in the background run only once
        /// and never to be run again. When creating the object the func is started right
        /// away in a background thread.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class AsyncMethodHandle<T> : IStoppable
        {
            /// <summary>
            /// Recorded in UTC so the start time does not shift with local clock changes.
            /// </summary>
            private readonly DateTime startTime = DateTime.UtcNow;

            /// <summary>
            /// A private lock object, so no outside code can lock on it and interfere with
            /// WaitForReturn.
            /// </summary>
            private readonly object monitor = new object();
            private bool isComplete;
            private T returnValue;
            private Exception thrownException;

            /// <summary>
            /// The thread running the delegate; Stop acts on this thread.
            /// </summary>
            readonly Thread thread;

            public bool IsStopped
            {
                get { return isComplete; }
            }

            /// <summary>
            /// Waits for the return value of the function forever. This is a read/once model.
            /// Once a method was completed you can only waitforThread once.
            /// </summary>
            /// <returns></returns>
            public T WaitForReturn()
            {
                // Waits with no time limit; because the result is read once, a second call after
                // completion gets nothing further.
                return WaitForReturn(Timeout.Infinite);
            }

            /// <summary>
            /// Waits for the return value of the function up to the given timeout. This is a read/once model.
            /// Once a method was completed you can only waitforThread once.
            /// </summary>
            /// <returns></returns>
            public T WaitForReturn(int timeoutMillis)
            {
                // timeoutMillis is in milliseconds; the wait ends when it runs out even if the
                // method has not finished.
                lock (monitor)
                {
                    if (!isComplete)
                        Monitor.Wait(monitor, timeoutMillis);
                    if (!isComplete)
                        return default(T);
                    var exception = thrownException;
                    var value = returnValue;
                    thrownException = null;
                    returnValue = default(T);
                    if (exception != null)
                        throw new EncapsulatedException(exception);
                    return value;
                }
            }

            /// <summary>
            /// Start a background function with an auto generated handle to monitor the
            /// status of the method. The method is begun in the background automatically.
            /// </summary>
            /// <param name="doWorkDelegate"></param>
            public AsyncMethodHandle(CommonTypes.Func<T> doWorkDelegate)
            {
                // Logged before the thread is started, so this line always comes before anything
                // the delegate logs.
                TraceFactory.Logger.Verbose("New monitored thread created, before run.");
                if (state != ThreadState.Running)
                {
                    isComplete = true;
                    return;
                }
                thread = new Thread(() =>
                {
                    try
                    {
                        returnValue = doWorkDelegate();
                    }
                    catch (ThreadAbortException)
                    {
                        Thread.ResetAbort();
                    }
                    catch (Exception ex)
                    {
                        thrownException = ex;
                    }
                    finally
                    {
                        Complete();
                    }
                }) { IsBackground = true };
                Register(this);
                thread.Start();
            }

            /// <summary>
            /// Aborts the thread by removing itself from the list of threads and aborting its thread.
            /// </summary>
            public void Stop()
            {
                Unregister(this);
                if (thread != null && thread.IsAlive)
                    thread.Abort();
                Complete();
            }

            private void Complete()
            {
                lock (monitor)
                {
                    isComplete = true;
                    Monitor.PulseAll(monitor);
                }
                Unregister(this);
            }
        }

        /// <summary>
        /// This is exception that is holds extra information that needs to
        /// be passed to the UI thread. The normal .NET storage doesn't allow
        /// for this so we need to pass it through our own EncapsulatedException
        /// object.
        /// </summary>
        private class EncapsulatedException : Exception
        {
            /// <summary>
            /// Keeps the original exception so its details reach the UI thread, which gets this
            /// wrapper.
            /// </summary>
            private Exception originalException;

            public Exception OriginalException
            {
                get { return originalException; }
                private set { originalException = value; }
            }

            /// <summary>
            /// Uses the inner exception's message, so the wrapper shows the same text; ex must not
            /// be null, or reading ex.Message throws.
            /// </summary>
            public EncapsulatedException(Exception ex)
                : base(ex.Message, ex)
            {
                OriginalException = ex;
            }
        }

        #region Invoke

        /// <summary>
        /// Runs action on the control's thread and waits for it to finish before returning.
        /// </summary>
        public static void InvokeIfRequired(Control control, CommonTypes.Action action)
        {
            InvokeIfRequiredImpl<object>(control, () =>
            {
                action();
                return null;
            }, false);
        }

        /// <summary>
        /// Queues action on the control's thread and returns without waiting for it.
        /// </summary>
        public static void BeginInvokeIfRequired(Control control, CommonTypes.Action action)
        {
            InvokeIfRequiredImpl<object>(control, () =>
            {
                action();
                return null;
            }, true);
        }

        public static T InvokeIfRequired<T>(Control control, CommonTypes.Func<T> action)
        {
            return InvokeIfRequiredImpl(control, action, false);
        }

        /// <summary>
        /// The async flag picks between the two paths: BeginInvoke, which does not wait, and
        /// Invoke, which waits for the result.
        /// </summary>
        private static T InvokeIfRequiredImpl<T>(Control control, CommonTypes.Func<T> action, bool async)
        {
            if (!control.InvokeRequired)
                return action();
            if (async)
            {
                control.BeginInvoke(action);
                return default(T);
            }
            return (T)control.Invoke(action);
        }

        #endregion

        #region (Un)Registration, Thread Monitoring, Thread Aborting

        /// <summary>
        /// Used by the ThreadOperations to have threads that are created (such as the AsyncMethodHandle, backgroundletters, printing threads)
        /// and most other threads created by consumers to be able to be monitored. If a thread is registered it will respond to
        /// ThreadOperations.StopAllRegisteredThreads()
        /// </summary>
        /// <param name="process"></param>
        public static void Register(IStoppable process)
        {
            lock (threads)
            {
                if (!threads.Contains(process))
                    threads.Add(process);
            }
        }

        /// <summary>
        /// Used by the internal ThreadOperations to make threads that are created (such as the AsyncMethodHandle, backgroundletters, printing threads)
        /// and most other threads created by consumers to be able to be monitored. If a thread is registered it will respond to
        /// ThreadOperations.StopAllRegisteredThreads()
        /// </summary>
        /// <param name="process"></param>
        public static void Unregister(IStoppable process)
        {
            lock (threads)
            {
                threads.Remove(process);
            }
        }

        /// <summary>
        /// Aborts all threads created through the ThreadOperations class. Used when Nest is about to be unloaded.
        /// </summary>
        public static void StopAllRegisteredThreads()
        {
            List<IStoppable> running;
            lock (threads)
            {
                state = ThreadState.Stopped;
                running = new List<IStoppable>(threads);
                threads.Clear();
            }
            foreach (var process in running)
                process.Stop();
        }

        /// <summary>
        /// Resets the running state after a stop so new threads can be started again.
        /// </summary>
        internal static void ResetRunningState()
        {
            state = ThreadState.Running;
        }

        #endregion


        #region Delayed Invoke

        /// <summary>
        /// Performs a delayed invoke on the passed method. 
        /// </summary>
        /// <param name="action"></param>
        /// <param name="delayMillis"></param>
        public static void DelayInvoke(CommonTypes.Action action, uint delayMillis)
        {
            RunMethodAsync(() =>
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(delayMillis));
                action();
            });
        }

        #endregion

        #region UI Thread Identification

        /// <summary>
        /// While the UI is active, run this. Used to capture the UI thread as not the background thread.
        /// </summary>
        public static void CaptureUiThreadAsCurrent()
        {
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Clears the captured UI thread id so that no thread is treated as the UI thread.
        /// </summary>
        public static void ForgetCurrentUiThread()
        {
            uiThreadId = -1;
        }

        /// <summary>
        /// Compares the calling thread with the id saved by CaptureUiThreadAsCurrent.
        /// </summary>
        public static bool IsUiThreadCurrent()
        {
            return uiThreadId == Thread.CurrentThread.ManagedThreadId;
        }
        #endregion
    }
}
