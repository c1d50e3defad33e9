/*
 * Test task that, when run, hands three requests with the same Guid to a
 * TaskSystemQueuedItemsFixedCount owned by this task, using the default fixed-count options.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
   /// <summary>Test the functionality of TaskSysytemQueuedItemsFixedCount and derived functionality.</summary>
   public class TaskQueuedFixedTest : TaskBase
   {
      public override System.Guid Guid
      {
         get { return new Guid("{1E26914C-5777-42b5-98ED-26D350B2248A}"); }
      }

      public override string Name
      {
         get { return "=Test TaskQueuedFixedTest="; }
      }

      public override int EstimatedCompletionTimeSeconds
      {
         get { return 10; }
      }

      protected internal override void TaskRunning()
      {
         TaskSystemQueuedItemsFixedCount taskSystemQueue = new TaskSystemQueuedItemsFixedCount(this);
         // Execute queues all three requests before starting, so the empty-queue check in
         // TaskStarting does not cancel the run.
         taskSystemQueue.Execute(new TaskRequest[] { 
               new TaskRequest(new Guid("{C7B02B02-0EA0-477d-920A-9A0F38FA1136}")),
               new TaskRequest(new Guid("{C7B02B02-0EA0-477d-920A-9A0F38FA1136}")),
               new TaskRequest(new Guid("{C7B02B02-0EA0-477d-920A-9A0F38FA1136}"))});
      }
   }
}
