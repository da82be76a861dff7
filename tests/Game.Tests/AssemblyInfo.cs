using Xunit;

// The game keeps its state in singletons and the Unity stand-in has one frame loop: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
