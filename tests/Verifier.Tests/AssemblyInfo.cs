using Xunit;

// The forms and the static singletons of the programs share one Mono/WinForms message loop:
// the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
