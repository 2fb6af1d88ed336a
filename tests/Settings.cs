// The tests share the example host's static state and WinForms: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
