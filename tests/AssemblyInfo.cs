// The tests share process-wide state (the current folder, the language, the trace listeners, device
// singletons): they run one at a time however the runner is started.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
