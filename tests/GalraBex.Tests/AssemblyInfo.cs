using Xunit;

// The tests share the templates folder, the trial counter and the forms' message loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
