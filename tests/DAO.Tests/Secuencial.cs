using Xunit;

// The test classes share one stand-in database and one MariaDB database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
