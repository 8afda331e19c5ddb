// The engine stand-in's player loop and the Lua runtime's registries are global, as in the game:
// the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
