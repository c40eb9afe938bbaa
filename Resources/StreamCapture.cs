/*
 * Opens a resource embedded in the assembly holding this class, looked up by its manifest name.
 */
using System.IO;
using System.Reflection;
namespace Resources
{
    public class StreamCapture : MWSPrivateInterfaces.IMWSResource
    {
        public Stream GetResourceStream(string NamePath)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Returns null when no embedded resource matches the name.
            return assembly.GetManifestResourceStream(NamePath);
        }
    }
}
