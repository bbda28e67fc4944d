// Replacement of Sentry.Serilog, which is not served here: a Serilog sink that hands on to the Sentry SDK.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    public class SentrySerilogOptions : SentryOptions
    {
        public LogEventLevel MinimumBreadcrumbLevel { get; set; } = LogEventLevel.Information;
        public LogEventLevel MinimumEventLevel { get; set; } = LogEventLevel.Error;
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        /// <summary>
        /// Starts the Sentry SDK with the configured options and writes the events to it.
        /// </summary>
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration, Action<SentrySerilogOptions> configure)
        {
            var options = new SentrySerilogOptions();
            configure(options);
            return loggerConfiguration.Sink(new SentrySink(options, SentrySdk.Init(options)));
        }
    }

    internal sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions options;
        private readonly IDisposable sdk;

        public SentrySink(SentrySerilogOptions options, IDisposable sdk)
        {
            this.options = options;
            this.sdk = sdk;
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= options.MinimumEventLevel)
            {
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception) { Message = message, Level = ToSentryLevel(logEvent.Level) });
            }
            else if (logEvent.Level >= options.MinimumBreadcrumbLevel)
            {
                SentrySdk.AddBreadcrumb(message, level: ToBreadcrumbLevel(logEvent.Level));
            }
        }

        public void Dispose() => sdk.Dispose();

        // Serilog's levels run Verbose, Debug, Information, Warning, Error, Fatal; Sentry's the same from Debug on, Verbose going to Debug.
        private static SentryLevel ToSentryLevel(LogEventLevel level) => (SentryLevel)Math.Max(0, (int)level - 1);

        private static BreadcrumbLevel ToBreadcrumbLevel(LogEventLevel level) => (BreadcrumbLevel)Math.Max(-1, (int)level - 2);
    }
}
