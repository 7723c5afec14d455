// Stand-in of the viewer's 3D view automation (Pellenix.XView3D), its reference frames: the global
// frame 0 and the frames of the scene file (<frame name origin z/>), active frame, create, add and
// remove, and their events. Not the real library.
using System.Xml;

namespace Pellenix.XView3D
{
    public delegate void ActiveFrameChangedEventHandler(int frameID, int oldFrameID);
    public delegate void FrameRemovedFromSceneEventHandler(int objID);
    public delegate void ReferenceFrameChangedEventHandler(int objID);

    public partial interface IXView
    {
        SF_ReferenceFrames ReferenceFrames { get; }
        SF_ReferenceFrame CreateReferenceFrame();
    }

    public partial class XView
    {
        SF_ReferenceFrames frames;

        /// <summary>Another frame became active (its id and the id of the one before, -1 when none).</summary>
        public event ActiveFrameChangedEventHandler ActiveFrameChanged;
        /// <summary>A frame left the scene.</summary>
        public event FrameRemovedFromSceneEventHandler FrameRemovedFromScene;
        /// <summary>A frame was added to the scene or changed there.</summary>
        public event ReferenceFrameChangedEventHandler ReferenceFrameChanged;

        /// <summary>The frames of the scene shown now: the global frame (id 0, active when the
        /// scene loads) and the scene file's frames.</summary>
        public SF_ReferenceFrames ReferenceFrames
        {
            get
            {
                if (frames == null || frames.Of != Scene)
                {
                    SF_ReferenceFrames loaded = new SF_ReferenceFrames(this, Scene);
                    SF_ReferenceFrame global = new SF_ReferenceFrame(loaded.NextID++) { UserID = "Global" };
                    loaded.Add(global);
                    global.Active = true;
                    if (Scene?.Xml != null)
                        foreach (XmlElement e in Scene.Xml.SelectNodes("frame"))
                        {
                            SF_ReferenceFrame f = new SF_ReferenceFrame(loaded.NextID++) { UserID = e.GetAttribute("name") };
                            double[] o = e.HasAttribute("origin") ? ViewerHost.Scene.Numbers(e.GetAttribute("origin")) : new double[3];
                            f.SetOrigin(new SF_PointClass(o[0], o[1], o[2]), null);
                            if (e.HasAttribute("z"))
                            {
                                double[] z = ViewerHost.Scene.Numbers(e.GetAttribute("z"));
                                f.SetZAxis(new SF_VectorClass(z[0], z[1], z[2]), null);
                            }
                            loaded.Add(f);
                        }
                    frames = loaded;
                }
                return frames;
            }
        }

        /// <summary>A new frame at the global origin with the global axes, not yet in the scene.</summary>
        public SF_ReferenceFrame CreateReferenceFrame()
        {
            return new SF_ReferenceFrame(ReferenceFrames.NextID++);
        }

        // Frames of a scene no longer shown, or still being loaded, raise nothing.
        internal void RaiseActiveFrameChanged(SF_ReferenceFrames list, int frameID, int oldFrameID)
        {
            if (list == frames)
                ActiveFrameChanged?.Invoke(frameID, oldFrameID);
        }

        internal void RaiseFrameRemovedFromScene(SF_ReferenceFrames list, int objID)
        {
            if (list == frames)
                FrameRemovedFromScene?.Invoke(objID);
        }

        internal void RaiseReferenceFrameChanged(SF_ReferenceFrames list, int objID)
        {
            if (list == frames)
                ReferenceFrameChanged?.Invoke(objID);
        }
    }
}
