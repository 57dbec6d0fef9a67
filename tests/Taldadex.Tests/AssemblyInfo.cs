using Xunit;

// The tests drive one MonoGame window at a time, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
