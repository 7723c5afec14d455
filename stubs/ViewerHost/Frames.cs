// Stand-in of the viewer's reference frames (Pellenix.XView3D). Not the real library.
namespace Pellenix.XView3D
{
    public partial interface ISF_ReferenceFrame { }

    public partial class SF_ReferenceFrame : ISF_ReferenceFrame { }
}
