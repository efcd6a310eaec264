// The program's code keeps process-wide state (java.lang.System.out, the Executive singleton, Mono's registry),
// so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
