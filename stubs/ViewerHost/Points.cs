// Stand-in of the viewer's point and vector automation types (Pellenix.XView3D). Not the real library.
namespace Pellenix.XView3D
{
    public interface ISF_Point
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }
    }

    public interface SF_Point : ISF_Point { }

    public class SF_PointClass : SF_Point
    {
        public SF_PointClass() { }
        public SF_PointClass(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
    }

    public interface SF_Vector
    {
        double x { get; set; }
        double y { get; set; }
        double z { get; set; }
    }

    public class SF_VectorClass : SF_Vector
    {
        public SF_VectorClass() { }
        public SF_VectorClass(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
}
