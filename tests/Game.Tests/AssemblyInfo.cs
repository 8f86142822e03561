using Xunit;

// The engine stand-in keeps one scene, one clock and one set of paths: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
