// Placeholders of host interop namespaces (and of PellenixDefine) that the add-ins import but whose types they never use:
// a namespace needs one type for its `using` line to compile. Not the real libraries.
namespace Pellenix.SpinFirePro.Interop
{
    internal static class Placeholder { }
}

namespace Pellenix.XView3D.Interop
{
    internal static class Placeholder { }
}

namespace SpinFireProAutomationLib
{
    internal static class Placeholder { }
}

namespace PellenixDefine
{
    internal static class Placeholder { }
}
