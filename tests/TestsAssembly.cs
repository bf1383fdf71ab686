using Xunit;

// The tests share one Mono Windows Forms runtime, child processes and loopback ports: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
