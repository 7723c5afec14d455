// Stand-in of the viewer's 3D view automation (Pellenix.XView3D): markups created and inserted into
// the scene. There is no COM here, so the markup component's classes (Pellenix.mg) cannot be
// created: the view hands out its own managed markup that implements the component's interface.
// Not the real library.
using System;
using System.Collections.Generic;

namespace Pellenix.XView3D
{
    public partial interface IXView
    {
        object SceneCreateMarkup(string type);
        void SceneInsertMarkup(object markup);
    }

    public partial class XView
    {
        readonly List<object> markups = new List<object>();
        ViewerHost.Scene markupsScene;

        /// <summary>A new markup of the type, not yet in the scene; null for a type the stand-in
        /// does not know (it knows "Distance").</summary>
        public object SceneCreateMarkup(string type)
        {
            return string.Equals(type, "Distance", StringComparison.OrdinalIgnoreCase) ? new ViewerHost.DistanceMarkup() : null;
        }

        public void SceneInsertMarkup(object markup)
        {
            Markups.Add(markup);
            SceneChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The markups inserted into the scene shown now (for the host window).</summary>
        public IList<object> Markups
        {
            get
            {
                if (markupsScene != Scene)
                {
                    markups.Clear();
                    markupsScene = Scene;
                }
                return markups;
            }
        }
    }
}

namespace ViewerHost
{
    /// <summary>The view's distance markup: two points, the label's position and text; its distance is
    /// computed from the points.</summary>
    public class DistanceMarkup : Pellenix.mg.ISF_MarkupDistance
    {
        readonly double[] first = new double[3], second = new double[3], position = new double[3];
        string text = "", line = "";
        int dtype;
        bool visible = true;
        object frame;

        public double[] FirstPoint { get { return (double[])first.Clone(); } }
        public double[] SecondPoint { get { return (double[])second.Clone(); } }
        public double[] Position { get { return (double[])position.Clone(); } }
        public string Kind { get; private set; } = "Normal";
        public bool IsStayFront { get; private set; }
        public bool Deleted { get; private set; }

        public new string GetType() { return "Distance"; }
        public void SetPosition(double x, double y, double z) { Set(position, x, y, z); }
        public void loadXML(string xmlText) { throw new NotSupportedException("The stand-in's markups have no XML form."); }
        public string GetXML() { throw new NotSupportedException("The stand-in's markups have no XML form."); }
        public void SetColor(double r, double g, double b) { }
        public void SetXText(string text) { this.text = text ?? ""; }
        public string GetXText() { return text; }
        public void SetXTextFont(string face, int size, string style) { }
        public void SetFirstPoint(double x, double y, double z) { Set(first, x, y, z); }
        public void SetSecondPoint(double x, double y, double z) { Set(second, x, y, z); }
        public int GetDType() { return dtype; }
        public void SetDType(int type) { dtype = type; }
        public int GetSystemID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public void Delete() { Deleted = true; }
        public void SetFirstConnector(double x, double y, double z) { }
        public void SetSecondConnector(double x, double y, double z) { }
        public void SetVisible(bool flag) { visible = flag; }
        public bool GetVisible() { return visible; }
        public bool SetReferenceFrame(object id) { frame = id; return true; }
        public object GetReferenceFrame() { return frame; }
        public void SetXLine(string text) { line = text ?? ""; }
        public string GetXLine() { return line; }
        public void SetCenterLineDirection(double x, double y, double z) { }
        public bool CenterLineMeasurementPossible() { return false; }
        public string DistanceType { set { Kind = value; } }
        public bool StayFront { set { IsStayFront = value; } }

        /// <summary>|second point - first point|.</summary>
        public double ComputeDistance()
        {
            double dx = second[0] - first[0], dy = second[1] - first[1], dz = second[2] - first[2];
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        static void Set(double[] p, double x, double y, double z) { p[0] = x; p[1] = y; p[2] = z; }
    }
}
