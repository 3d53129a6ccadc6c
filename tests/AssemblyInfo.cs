using Xunit;

// The game keeps its state in statics (dispatcher, engine loop, scenes), as one Unity player does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
