// Stand-in for the Jalronor backend, which can't be had here: in-memory state, the SDK's own contracts on the wire.
JalronorBackend.Backend.Build(args).Run();
