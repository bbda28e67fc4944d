using System;
using System.Collections.Generic;
using Plugin;
using Resto.Front.Api;
using Xunit;

public class EntryPointTests
{
    private readonly RecordingLog log = new RecordingLog();

    public EntryPointTests()
    {
        PluginContext.Log = log;
        PluginContext.Operations = new HostOperations("Front 1", "Cafe", "D-01");
    }

    [Fact]
    public void StartsAndStopsSailPlay()
    {
        new EntryPoint().Dispose();

        Assert.Equal(new[]
        {
            "Info iiko-sailplay started, version 1.6.3 (dev)",
            "Info SailPlay plugin stopping",
            "Info Plugin stopped.",
        }, log.Lines);
    }

    private sealed class RecordingLog : ILog
    {
        public List<string> Lines { get; } = new List<string>();
        public List<Exception> Exceptions { get; } = new List<Exception>();

        public void Info(string message) => Lines.Add("Info " + message);
        public void Warn(string message) => Lines.Add("Warn " + message);
        public void Error(string message) => Lines.Add("Error " + message);
        public void Error(string message, Exception exception)
        {
            Error(message);
            Exceptions.Add(exception);
        }
    }
}
