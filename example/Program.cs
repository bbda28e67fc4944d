// iikoFront's part, over the stand-in of its API: sets the host's log and operations, constructs the plug-in, and disposes it on Enter.
// Arguments: terminal name, restaurant name, department code.
using System;
using Plugin;
using Resto.Front.Api;

// Both are set before EntryPoint is constructed, because constructing it reads them.
PluginContext.Log = new ConsoleLog();
PluginContext.Operations = new HostOperations(args[0], args[1], args[2]);
using (new EntryPoint())
{
    Console.ReadLine();
}
