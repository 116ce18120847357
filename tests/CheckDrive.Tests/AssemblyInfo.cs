// The tests share static state of the program and its stand-ins (the task file, the Windows
// version), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
