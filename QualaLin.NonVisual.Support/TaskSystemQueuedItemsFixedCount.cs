using System;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
   /// <summary>Multi-threaded task processor that uses a fixed number of asynchronous workers for 
   /// processing all tasks for each thread, until the queue is empty. 
   /// After all tasks are processed, all worker threads are terminated.</summary>
   public class TaskSystemQueuedItemsFixedCount : TaskSystemQueuedItemsBase
   {
      /// <summary>Globally unique identifier for this system.</summary>
      public override System.Guid Guid
      {
         get { return new System.Guid("{CD1861C1-2449-4e2f-859E-DCDAFB387410}"); }
      }

      /// <summary>Human recognizable name for this system.</summary>
      public override string Name
      {
         get { return "Multi-threaded task processor"; }
      }

      /// <summary>Estimated time in seconds for all tasks provided for this system to process.</summary>
      public override int EstimatedCompletionTimeSeconds
      {
         get { return 100; }
      }    

      /// <summary>Create instance of TaskSystemQueuedItemsBase to process queued tasks.</summary>
      /// <param name="aParentTask">The parent task.</param>
      public TaskSystemQueuedItemsFixedCount(TaskBase aParentTask) : base (aParentTask) 
      {
      }

      /// <summary>Create instance of TaskSystemQueuedItemsBase to process queued tasks.</summary>
      public TaskSystemQueuedItemsFixedCount() : this(null)
      {
      }

      /// <summary>
      /// Executes a queue of a fixed number of tasks across several threads.
      /// The queue items Count is checked for zero. The intent is for the queue items Count to decrement
      /// as the queue is processed and thus terminate.  Generally the work completed will be
      /// performed in the calling thread.
      /// It is up through the work completed in an overload to set a completion flag that 
      /// will trap infinite loops. Completion rate and violation of the completion flag 
      /// are application specific and so are not provided.
      /// </summary>
      /// <param name="aOptions">The system options.</param>
      /// <param name="aTaskRequests">Enumerable implemented by the calling application
      /// providing a fixed number of task requests.</param>
      /// <returns>TaskResponse</returns>
      public TaskResponse Execute(SystemQueuedTaskOptions aOptions, IEnumerable<TaskRequest> aTaskRequests)
      {
         // The options are stored before the queue is filled so the base Execute sees them; they
         // are assigned outside the lock.
         _options = aOptions;
         // Filling the queue under the same lock that TaskStarting reads keeps a worker from
         // seeing a half-filled queue and cancelling early.
         lock(_lock)
         {
            foreach (TaskRequest taskRequest in aTaskRequests)
            {
               _workItemQueue.Enqueue(taskRequest);
            }
         }

         // Runs the base processing loop; this call returns the response for the whole queue, so
         // an empty sequence reaches here with nothing queued.
         return Execute();
      }

      /// <summary>Execute a queue of fixed tasks.</summary>
      /// <param name="aTaskRequests">Task requests.</param>
      /// <returns>TaskResponse</returns>
      public TaskResponse Execute(IEnumerable<TaskRequest> aTaskRequests)
      {
         // Same as the overload above, but with the default options for a fixed-count task.
         return Execute(SystemQueuedTaskOptions.DefaultForFixedCountTask(), aTaskRequests);
      }

      /// <summary>
      /// Each worker start is cancelled once the queue is empty, which is what ends the run: with a
      /// fixed set of requests and nothing added later, a zero count means all work has been taken.
      /// </summary>
      protected override void TaskStarting(ref bool aIsCancel)
      {          
         lock (_lock)
         {
            // Read under the lock shared with the enqueue loop, so the count cannot change while
            // it is tested.
            aIsCancel = _workItemQueue.Count == 0;
         }
      }        
   }
}
