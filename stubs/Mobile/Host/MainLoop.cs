// Stand-in for the platform's UI thread and its message loop (Android's main looper): a queue of
// actions run one at a time by the thread that runs the loop, which is also the synchronization
// context there, so the app's awaits come back to the main thread as they do on a device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace QualaLin.Host
{
    /// <summary>
    /// The main-thread queue.
    /// </summary>
    public sealed class MainLoop : SynchronizationContext
    {
        readonly Queue<Action> _queue = new Queue<Action>();
        int _threadId = Environment.CurrentManagedThreadId;
        bool _quit;

        /// <summary>
        /// True on the thread that runs (or last ran) the loop.
        /// </summary>
        public bool IsMainThread => Environment.CurrentManagedThreadId == _threadId;

        /// <summary>
        /// True once the app asked to quit.
        /// </summary>
        public bool HasQuit => _quit;

        /// <summary>
        /// Makes the calling thread the main thread (and its synchronization context this loop).
        /// </summary>
        public void Attach()
        {
            _threadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        /// <summary>
        /// Queues the action to run on the main thread.
        /// </summary>
        public void Enqueue(Action aAction)
        {
            lock (_queue)
            {
                _queue.Enqueue(aAction);
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// Stops the loop.
        /// </summary>
        public void Quit()
        {
            lock (_queue)
            {
                _quit = true;
                Monitor.PulseAll(_queue);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Enqueue(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
                if (error != null)
                    throw new InvalidOperationException("The main-thread action failed.", error);
            }
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// Runs the queued actions until the queue has stayed empty for aQuiet (the loop is idle),
        /// the app quits or aTimeout passes.
        /// </summary>
        public void RunUntilIdle(TimeSpan aQuiet, TimeSpan aTimeout)
        {
            var quiet = Stopwatch.StartNew();
            Run(() =>
            {
                lock (_queue)
                    if (_queue.Count > 0)
                        quiet.Restart();
                return quiet.Elapsed >= aQuiet;
            }, aTimeout);
        }

        /// <summary>
        /// Runs the queued actions on the calling thread until aUntil holds (checked between actions),
        /// the app quits or aTimeout passes. An exception thrown by an action ends the run, as it
        /// would end the app. Returns whether aUntil held.
        /// </summary>
        public bool Run(Func<bool> aUntil, TimeSpan aTimeout)
        {
            var previous = Current;
            Attach();
            var clock = Stopwatch.StartNew();
            try
            {
                while (true)
                {
                    if (aUntil())
                        return true;
                    Action next = null;
                    lock (_queue)
                    {
                        if (_quit || clock.Elapsed >= aTimeout)
                            return false;
                        if (_queue.Count > 0)
                            next = _queue.Dequeue();
                        else
                            Monitor.Wait(_queue, TimeSpan.FromMilliseconds(Math.Max(1, Math.Min(20, (aTimeout - clock.Elapsed).TotalMilliseconds))));
                    }
                    next?.Invoke();
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }
}
