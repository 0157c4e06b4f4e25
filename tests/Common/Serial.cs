// The programs keep their data beside themselves (Application.StartupPath), one folder for the whole test process:
// tests that replace and read those files run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
