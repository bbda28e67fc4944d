using Plugin;
using Serilog;
using Serilog.Core;

namespace SailPlayPlugin
{
    /// <summary>
    /// Контекст плагина SailPlay.
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Логгер плагина.
        /// </summary>
        public static ILogger Log { get; private set; }

        /// <summary>
        /// Инициализирует контекст плагина. Вызывается после настройки логов Serilog.
        /// </summary>
        public static void Initialize()
        {
            // ForContext binds to the current Serilog.Log.Logger. A logger assigned there later is
            // never seen through Log.
            Log = Serilog.Log.ForContext(Constants.SourceContextPropertyName, Consts.PluginName);
        }
    }
}
