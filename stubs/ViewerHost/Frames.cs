// Stand-in of the viewer's reference frames (Pellenix.XView3D): a frame is an origin and three
// orthonormal axes; frame 0 is the global frame. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pellenix.XView3D
{
    public partial interface ISF_ReferenceFrame
    {
        int id { get; }
        string UserID { get; set; }
        bool Active { get; set; }
        bool Visible { get; set; }
        void SetOrigin(SF_Point origin, SF_ReferenceFrame relativeTo);
        void SetZAxis(SF_Vector zAxis, SF_ReferenceFrame relativeTo);
        void SetCreatorName(string name);
        void SetChangerName(string name);
        SF_Point GetOrigin(SF_ReferenceFrame relativeTo);
        SF_Vector GetXAxis(SF_ReferenceFrame relativeTo);
        SF_Vector GetYAxis(SF_ReferenceFrame relativeTo);
        SF_Vector GetZAxis(SF_ReferenceFrame relativeTo);
    }

    /// <summary>A frame in global coordinates: the add-ins pass null or the global frame as
    /// relativeTo, so the stand-in converts nothing. The getters hand out fresh copies.</summary>
    public partial class SF_ReferenceFrame : ISF_ReferenceFrame
    {
        double[] origin = new double[3], xAxis = { 1, 0, 0 }, yAxis = { 0, 1, 0 }, zAxis = { 0, 0, 1 };
        bool active;

        internal SF_ReferenceFrame(int id)
        {
            this.id = id;
        }

        public int id { get; }
        public string UserID { get; set; }
        public bool Visible { get; set; }
        public string CreatorName { get; private set; }
        public string ChangerName { get; private set; }
        /// <summary>The collection of the scene the frame is in; null before Add and after removal.</summary>
        internal SF_ReferenceFrames Owner { get; set; }

        /// <summary>Activating a frame of the scene deactivates the others and raises
        /// ActiveFrameChanged; a frame outside the scene is never active.</summary>
        public bool Active
        {
            get { return active; }
            set
            {
                if (Owner == null || value == active)
                    return;
                SF_ReferenceFrame old = Owner.GetActive();
                if (value && old != null)
                    old.active = false;
                active = value;
                if (value)
                    Owner.View.RaiseActiveFrameChanged(Owner, id, old != null ? old.id : -1);
            }
        }

        public void SetOrigin(SF_Point origin, SF_ReferenceFrame relativeTo)
        {
            this.origin = new[] { origin.x, origin.y, origin.z };
            Changed();
        }

        /// <summary>Z becomes the given direction (a zero vector is refused); X is the old X made
        /// perpendicular to it (a global axis when the old X is parallel), Y = Z x X.</summary>
        public void SetZAxis(SF_Vector z, SF_ReferenceFrame relativeTo)
        {
            double[] n = Normalized(new[] { z.x, z.y, z.z });
            if (n == null)
                return;
            double[] x = xAxis;
            if (Math.Abs(Dot(x, n)) > 0.999)
                x = Math.Abs(n[0]) < 0.5 ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 };
            double d = Dot(x, n);
            xAxis = Normalized(new[] { x[0] - d * n[0], x[1] - d * n[1], x[2] - d * n[2] });
            zAxis = n;
            yAxis = new[] { n[1] * xAxis[2] - n[2] * xAxis[1], n[2] * xAxis[0] - n[0] * xAxis[2], n[0] * xAxis[1] - n[1] * xAxis[0] };
            Changed();
        }

        public void SetCreatorName(string name) { CreatorName = name; }
        public void SetChangerName(string name) { ChangerName = name; }

        public SF_Point GetOrigin(SF_ReferenceFrame relativeTo) { return new SF_PointClass(origin[0], origin[1], origin[2]); }
        public SF_Vector GetXAxis(SF_ReferenceFrame relativeTo) { return new SF_VectorClass(xAxis[0], xAxis[1], xAxis[2]); }
        public SF_Vector GetYAxis(SF_ReferenceFrame relativeTo) { return new SF_VectorClass(yAxis[0], yAxis[1], yAxis[2]); }
        public SF_Vector GetZAxis(SF_ReferenceFrame relativeTo) { return new SF_VectorClass(zAxis[0], zAxis[1], zAxis[2]); }

        void Changed()
        {
            Owner?.View.RaiseReferenceFrameChanged(Owner, id);
        }

        static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }

        static double[] Normalized(double[] v)
        {
            double len = Math.Sqrt(Dot(v, v));
            return len > 0 ? new[] { v[0] / len, v[1] / len, v[2] / len } : null;
        }
    }

    /// <summary>The frames of a scene, indexed from 1; frame 0 (global) is the first.</summary>
    public class SF_ReferenceFrames : IEnumerable
    {
        readonly List<SF_ReferenceFrame> frames = new List<SF_ReferenceFrame>();

        internal SF_ReferenceFrames(XView view, ViewerHost.Scene of)
        {
            View = view;
            Of = of;
        }

        internal XView View { get; }
        /// <summary>The scene whose frames these are.</summary>
        internal ViewerHost.Scene Of { get; }
        /// <summary>The id the next frame made for this scene gets.</summary>
        internal int NextID { get; set; }

        public int Count { get { return frames.Count; } }

        /// <summary>1-based.</summary>
        public SF_ReferenceFrame this[int index] { get { return frames[index - 1]; } }

        public SF_ReferenceFrame GetActive()
        {
            return frames.Find(f => f.Active);
        }

        /// <summary>Null when no frame of the scene has the id.</summary>
        public SF_ReferenceFrame GetFromID(int id)
        {
            return frames.Find(f => f.id == id);
        }

        /// <summary>Puts a frame into the scene and raises ReferenceFrameChanged.</summary>
        public void Add(SF_ReferenceFrame frame)
        {
            if (frames.Contains(frame))
                return;
            frames.Add(frame);
            frame.Owner = this;
            View.RaiseReferenceFrameChanged(this, frame.id);
        }

        /// <summary>Takes a frame out of the scene and raises FrameRemovedFromScene; when it was
        /// the active one, the global frame becomes active.</summary>
        public void RemoveByID(int id)
        {
            SF_ReferenceFrame frame = GetFromID(id);
            if (frame == null || id == 0)
                return;
            bool wasActive = frame.Active;
            frames.Remove(frame);
            frame.Active = false;
            frame.Owner = null;
            View.RaiseFrameRemovedFromScene(this, id);
            if (wasActive && GetActive() == null)
                frames[0].Active = true;
        }

        public IEnumerator GetEnumerator()
        {
            return frames.GetEnumerator();
        }
    }
}
