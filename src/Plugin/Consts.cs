/*
 * Holds shared compile-time values: the licensing module id for the entry point attribute, the
 * Sentry endpoint, and the release metadata that tags log events.
 */
namespace Plugin
{
    /// <summary>
    /// Константы плагина.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Id лицензии плагина.
        /// </summary>
        public const int PluginLicenseModuleId = 21016318;

        public const string SentryDsn = "https://SENTRY_PUBLIC_KEY@sentry.tracker.example/56";
        public const string ElkUrl = "https://crm4rest.elk.tracker.example";
        
        /// <summary>
        /// ProjectName, ReleaseType and ReleaseVersion go both to the plugin run call and to the
        /// log tags, so a change here affects both.
        /// </summary>
        public const string ReleaseVersion = "1.6.3";
        public const string ProjectName = "iiko-sailplay";
        public const string SourceName = "plugin";
        public const string ReleaseType = "dev";
        public const string PluginName = "SailPlayPlugin";
    }
}
