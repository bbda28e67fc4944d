// Stand-in of the maker's view-session library (Awesome.Iiko.ViewSession): its views are WPF, which doesn't run here.
namespace Awesome.Iiko.ViewSession
{
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
