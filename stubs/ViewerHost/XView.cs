// Stand-in of the viewer's 3D view automation (Pellenix.XView3D): the view on the host's scene, with
// only the members the add-ins call. It works on the stand-in scene for real; it draws nothing (the
// host window shows the model tree instead). Not the real library.
using System;
using System.Collections.Generic;

namespace Pellenix.XView3D
{
    public delegate void PickEventHandler(int id);
    public delegate void HilightedPartEventHandler(string instanceGuid, int elementId, bool flag);

    public partial interface IXView
    {
        ISF_Node SceneGetSFNodeFromID(string instanceGuid, int elementId);
        sf_node SceneGetRootNode();
        int GetUnit();
        void PickingType(string type);
        object PickGetNode();
        SF_Point PickGetPoint();
        bool SuspendDrawing { get; set; }
        void Refresh();
    }

    public partial class XView : IXView
    {
        sf_node root = ViewerHost.Scene.Empty("Untitled").Root;
        int unit = 1;
        string picking = "NONE";
        int pickingOffCount;
        sf_node picked;

        /// <summary>A node was picked (its id; -1 when the pick missed).</summary>
        public event PickEventHandler Pick;
        /// <summary>A node was highlighted under the cursor (element 0 = the part itself).</summary>
        public event HilightedPartEventHandler HilightedPart;
        /// <summary>For the host window: the scene or positions changed.</summary>
        public event EventHandler SceneChanged;
        /// <summary>For the host: a move changed the model.</summary>
        public event EventHandler ModelEdited;

        /// <summary>The scene shown now (for the host window and its extensions).</summary>
        public ViewerHost.Scene Scene { get; private set; }

        internal void LoadScene(ViewerHost.Scene scene)
        {
            Scene = scene;
            root = scene.Root;
            root.View = this;
            unit = scene.Unit;
            picked = null;
            SceneLoaded(scene);
            SceneChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Extensions of the view take their part of a newly loaded scene here.</summary>
        partial void SceneLoaded(ViewerHost.Scene scene);

        public sf_node SceneGetRootNode()
        {
            return root;
        }

        /// <summary>The node of a permanent id: element 0 is the part or assembly itself, element k
        /// its surface k, handed out as a part-type node with that surface's triangles. Null when
        /// absent.</summary>
        public ISF_Node SceneGetSFNodeFromID(string instanceGuid, int elementId)
        {
            foreach (sf_node n in root.Descendants())
            {
                if (!string.Equals(n.Guid, instanceGuid, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (elementId == 0)
                    return n;
                foreach (sf_node s in n.Surfaces)
                    if (s.ElementId == elementId)
                        return s.PartView;
                return null;
            }
            return null;
        }

        public int GetUnit()
        {
            return unit;
        }

        /// <summary>"PARTS" turns picking on, anything else ("NONE") off; case-insensitive.</summary>
        public void PickingType(string type)
        {
            picking = (type ?? "NONE").ToUpperInvariant();
            if (!IsPicking)
                pickingOffCount++;
        }

        /// <summary>True while picking is on (for the host window).</summary>
        public bool IsPicking { get { return picking == "PARTS"; } }

        public object PickGetNode()
        {
            return picked;
        }

        /// <summary>A point on the last picked node: the centroid of its first triangle.</summary>
        public SF_Point PickGetPoint()
        {
            if (picked == null)
                return null;
            picked.GetTriangles(out double[] v, out uint[] t, out double[] normals, out uint[] a4, out uint[] a5, out uint count);
            if (count == 0)
                return picked.BoxCentre;
            double[] c = new double[3];
            for (int k = 0; k < 3; k++)
                for (int i = 0; i < 3; i++)
                    c[i] += v[3 * t[k] + i] / 3;
            return new SF_PointClass(c[0], c[1], c[2]);
        }

        /// <summary>What a click on a node in the 3D view does while picking is on: highlight, then
        /// pick. Does nothing while picking is off; switching picking off while the highlight is
        /// handled ends the pick there (no Pick follows).</summary>
        public void PickNode(sf_node node)
        {
            if (!IsPicking || node == null)
                return;
            picked = node;
            int offCount = pickingOffCount;
            HilightedPart?.Invoke(node.Guid, node.ElementId, true);
            if (pickingOffCount == offCount)
                Pick?.Invoke(node.id);
        }

        public bool SuspendDrawing { get; set; }

        public void Refresh()
        {
            SceneChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NodeMoved(bool edited = false)
        {
            if (edited)
                ModelEdited?.Invoke(this, EventArgs.Empty);
            if (!SuspendDrawing)
                SceneChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
