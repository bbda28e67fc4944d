/*
 * Starts the plugin when the host constructs this class, and tears it down on Dispose.
 * Construction builds the global Serilog logger, which writes to Sentry and to the host log. It
 * then initializes the plugin context and the view session, and runs the plugin with a stack that
 * receives its subscriptions. Dispose stops the plugin, disposes those subscriptions newest first,
 * shuts down the view session and flushes the logger. The stop, subscription and view session
 * steps each catch their own exceptions, so the later steps still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Awesome.Iiko.ViewSession;
using Plugin.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;
using LogLevel = Serilog.Events.LogEventLevel;

namespace Plugin
{
    /// <summary>
    /// Точка входа. Плагин запускается при открытии iikoFront.
    /// </summary>
    [PluginLicenseModuleId(Consts.PluginLicenseModuleId)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// The plugin run call fills this stack, and Dispose pops it, so the most recently added
        /// subscription is released first.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        /// <summary>
        /// Инициализация и запуск плагина.
        /// </summary>
        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();
            try
            {
                // An exception at any step skips the remaining steps and is only written to the
                // host log, so the constructor never throws into the host.
                InitializeComponents();
                ViewSession.Initialize();
                SailPlayPlugin.Plugin.Run(subscriptions, Consts.ProjectName, Consts.ReleaseType, Consts.ReleaseVersion);
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Инициализация компонентов.
        /// </summary>
        private void InitializeComponents()
        {
            InitializeLogger();
            SailPlayPlugin.PluginContext.Initialize();
        }
        /// <summary>
        /// Инициализирует настройки логов
        /// </summary>
        private static void InitializeLogger()
        {
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                .Enrich.WithProperty("SourceName", Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(item =>
                {
                    item.Dsn = Consts.SentryDsn;
                    item.SendDefaultPii = true;
                    item.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    item.MaxBreadcrumbs = 100;
                    item.Environment = Consts.ReleaseType;
                    item.Release = Consts.ReleaseVersion;
                    // Events at Information and above become breadcrumbs; only Warning and above
                    // are sent to Sentry as events.
                    item.MinimumBreadcrumbLevel = LogLevel.Information;
                    item.MinimumEventLevel = LogLevel.Warning;
                    item.DefaultTags.Add("ProjectName", Consts.ProjectName);
                    item.DefaultTags.Add("SourceName", Consts.SourceName);
                    item.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                    item.DefaultTags.Add("ReleaseType", Consts.ReleaseType);
                    AddIikoTags(item);
                })
                .WriteTo
                .IikoSink()
                .CreateLogger();
        }
        /// <summary>
        /// Adds the host terminal and restaurant identifiers as default tags, so each Sentry event
        /// shows which terminal sent it; the values are read once, when the logger is built.
        /// </summary>
        private static void AddIikoTags(Sentry.Serilog.SentrySerilogOptions item)
        {
            var terminal = PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", terminal.Id.ToString());
            item.DefaultTags.Add("TerminalName", terminal.Name);
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            item.DefaultTags.Add("RestaurantName", restaurant.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
        }
        /// <summary>
        /// Остановка плагина при закрытии iikoFront.
        /// </summary>
        public void Dispose()
        {
            // InvalidComObjectException is ignored, since host COM objects can already be released
            // during shutdown; any other error is logged and teardown continues.
            try
            {
                SailPlayPlugin.Plugin.Stop();
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException)
            { }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // A failing Dispose is logged and the loop moves on, so one bad subscription does not
            // keep the rest alive.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException)
                { }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }
            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // Flushing after all teardown steps lets their Serilog output reach the sinks; the
            // last message goes straight to the host log because Serilog is closed by then.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
