/*
 * Lets a Serilog configuration add the host log sink through a fluent WriteTo call.
 */
using System;
using Plugin.LogEventSinks;
using Serilog;
using Serilog.Configuration;
using Serilog.Events;

namespace Plugin.Extensions
{
    /// <summary>
    /// Расширение
    /// </summary>
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// расширение для сереилога
        /// </summary>
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            // The sink is registered at Verbose, so it receives every event the logger lets
            // through and only the logger's own minimum level filters them.
            return loggerConfiguration.Sink(new IikoSink(formatProvider), LogEventLevel.Verbose);
        }
    }
}
