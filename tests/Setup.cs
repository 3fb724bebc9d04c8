using Xunit;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
