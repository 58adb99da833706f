// The game keeps its state in statics (the game instance, the security flags, the engine loop): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
