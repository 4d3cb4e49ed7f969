// Stand-in for ibex4.licensing.Generator of the ibex4 XSL-FO renderer: it keeps the runtime key and checks nothing.
namespace ibex4.licensing
{
    public static class Generator
    {
        private static string runtimeKey;

        public static void setRuntimeKey(string key)
        {
            runtimeKey = key;
        }
    }
}
