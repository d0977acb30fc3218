// Stand-in for the DllExport package's attribute, which NuGet here does not serve.
// It only marks methods; the real package's build step makes the native exports MT5 calls.
namespace System.Runtime.InteropServices
{
    [AttributeUsage(AttributeTargets.Method)]
    public class DllExportAttribute : Attribute { }
}
