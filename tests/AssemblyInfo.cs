// The database and the sign-in service are shared by the tests, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
