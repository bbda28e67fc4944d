// Stand-in of iikoFront's plug-in API (Resto.Front.Api): iikoFront is the host program and is not to be had here.
// Only what the plug-in calls, and the host's side that sets PluginContext: a console log and the host's terminal and restaurant.
// The licence check named by PluginLicenseModuleIdAttribute is iikoFront's own; nothing here checks it.
using System;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        Terminal GetHostTerminal();
        Restaurant GetHostRestaurant();
    }

    public class Terminal
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class Restaurant
    {
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
    }

    // The host's side.
    public class ConsoleLog : ILog
    {
        public void Info(string message) => Console.WriteLine("INFO  " + message);
        public void Warn(string message) => Console.WriteLine("WARN  " + message);
        public void Error(string message) => Console.WriteLine("ERROR " + message);
        public void Error(string message, Exception exception) => Error(message + Environment.NewLine + exception);
    }

    public class HostOperations : IOperationService
    {
        private readonly Terminal terminal;
        private readonly Restaurant restaurant;

        public HostOperations(string terminalName, string restaurantName, string departmentCode)
        {
            terminal = new Terminal { Id = Guid.NewGuid(), Name = terminalName };
            restaurant = new Restaurant { Name = restaurantName, DepartmentCode = departmentCode };
        }

        public Terminal GetHostTerminal() => terminal;
        public Restaurant GetHostRestaurant() => restaurant;
    }
}

namespace Resto.Front.Api.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}
