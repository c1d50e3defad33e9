using Xunit;

// The desktop tests share the process-wide AppController, the program's windows and data files
// beside the test assembly, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
