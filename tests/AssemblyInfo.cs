using Xunit;

// The drivers share static state (SharedResources, the registry), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
