// Windows Forms under Mono is not thread-safe: test classes that make forms must not run side by side.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
