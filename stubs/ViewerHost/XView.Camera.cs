// Stand-in of the viewer's 3D view automation (Pellenix.XView3D): the camera of the view, as the
// scene file's <camera eye target> sets it. Not the real library.
using System.Xml;

namespace Pellenix.XView3D
{
    public partial interface IXView
    {
        SF_Point ViewGetEyePoint(int viewport);
        SF_Point ViewGetTargetPoint(int viewport);
    }

    public partial class XView
    {
        /// <summary>Where the camera stands: the scene's camera eye; without one, in front of the
        /// root's box, looking at its centre along (-1, -1, -1).</summary>
        public SF_Point ViewGetEyePoint(int viewport)
        {
            return CameraPoint("eye") ?? Offset(ViewGetTargetPoint(viewport), BoxDiagonal() + 1);
        }

        /// <summary>What the camera looks at: the scene's camera target; without one, the centre of
        /// the root's box.</summary>
        public SF_Point ViewGetTargetPoint(int viewport)
        {
            return CameraPoint("target") ?? root.BoxCentre;
        }

        SF_Point CameraPoint(string name)
        {
            XmlElement camera = Scene?.Xml?.SelectSingleNode("camera") as XmlElement;
            if (camera == null || !camera.HasAttribute(name))
                return null;
            double[] p = ViewerHost.Scene.Numbers(camera.GetAttribute(name));
            return new SF_PointClass(p[0], p[1], p[2]);
        }

        double BoxDiagonal()
        {
            SF_Point min = (SF_Point)root.MinPoint, max = (SF_Point)root.MaxPoint;
            return System.Math.Sqrt((max.x - min.x) * (max.x - min.x) + (max.y - min.y) * (max.y - min.y) + (max.z - min.z) * (max.z - min.z));
        }

        static SF_Point Offset(SF_Point p, double d)
        {
            return new SF_PointClass(p.x + d, p.y + d, p.z + d);
        }
    }
}
