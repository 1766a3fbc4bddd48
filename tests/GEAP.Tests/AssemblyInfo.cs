// Mono's WinForms crashes when forms are made by tests running in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
