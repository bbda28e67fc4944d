using System;
using System.Collections.Generic;
using Plugin;
using Resto.Front.Api;
using Sentry;
using Serilog;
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
        // Disposing at once still yields the full sequence: the start line, then the SailPlay stop
        // line, then the plug-in's own stop line.
        new EntryPoint().Dispose();

        Assert.Equal(new[]
        {
            "Info iiko-sailplay started, version 1.6.3 (dev)",
            "Info SailPlay plugin stopping",
            "Info Plugin stopped.",
        }, log.Lines);
    }

    [Fact]
    public void WritesPluginEventsToIikoLogAtTheirLevels()
    {
        using (new EntryPoint())
        {
            var exception = new InvalidOperationException("boom");
            // Drops the start-up lines so only the four lines logged below are compared.
            log.Lines.Clear();
            // The property renders as plain 1, and the exception travels through the two-argument
            // Error overload, which the single-exception assertion below checks.
            Log.Error(exception, "failed {Code}", 1);
            Log.Error("failed");
            Log.Information("done");
            Log.Warning("late");

            Assert.Equal(new[] { "Error failed 1", "Error failed", "Info done", "Warn late" }, log.Lines);
            Assert.Same(exception, Assert.Single(log.Exceptions));
        }
    }

    [Fact]
    public void SendsWarningsToSentryAsTaggedEvents()
    {
        using (new EntryPoint())
        {
            var events = new List<SentryEvent>();
            // The processor records every event the SDK sends from here on, showing that only the
            // Warning becomes an event.
            SentrySdk.ConfigureScope(scope => scope.AddEventProcessor(sentryEvent =>
            {
                events.Add(sentryEvent);
                return sentryEvent;
            }));
            Log.Information("done");
            Log.Warning("late");

            var sent = Assert.Single(events);
            Assert.Equal("late", sent.Message.Message);
            // The value comes from the terminal name the constructor gave the host.
            Assert.Equal("Front 1", sent.Tags["TerminalName"]);
        }
    }

    [Fact]
    public void StartFailureGoesToIikoLogAndStopStillEnds()
    {
        // Its terminal lookup throws, so start-up logs only the exception's message as an Error
        // line, and disposal must still log its stop line.
        PluginContext.Operations = new TerminalLessOperations();

        var plugin = new EntryPoint();
        Assert.Equal(new[] { "Error No terminal" }, log.Lines);

        plugin.Dispose();
        Assert.Equal("Info Plugin stopped.", log.Lines[^1]);
    }

    private sealed class TerminalLessOperations : IOperationService
    {
        public Terminal GetHostTerminal() => throw new InvalidOperationException("No terminal");
        public Restaurant GetHostRestaurant() => throw new NotSupportedException();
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
