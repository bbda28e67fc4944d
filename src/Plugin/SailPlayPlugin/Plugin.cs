/*
 * Logs the plug-in's start and stop through SailPlayPlugin.PluginContext.Log, which stays null
 * until PluginContext.Initialize runs, so Initialize must come first.
 */
using System;
using System.Collections.Generic;

namespace SailPlayPlugin
{
    /// <summary>
    /// Плагин SailPlay.
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// Запуск плагина.
        /// </summary>
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
        {
            // The :l specifier writes strings without quotes, giving for example "iiko-sailplay
            // started, version 1.6.3 (dev)".
            PluginContext.Log.Information("{ProjectName:l} started, version {ReleaseVersion:l} ({ReleaseType:l})", projectName, releaseVersion, releaseType);
        }

        /// <summary>
        /// Остановка плагина.
        /// </summary>
        public static void Stop()
        {
            PluginContext.Log.Information("SailPlay plugin stopping");
        }
    }
}
