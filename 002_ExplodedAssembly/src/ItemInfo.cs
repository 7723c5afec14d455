using System;
using Pellenix.XView3D;

namespace ExplodedAssembly
{
    /// <summary>
    /// The tag of every assembly tree node: its viewer node and its pre-order index, which Shift
    /// ranges compare.
    /// </summary>
    public class ItemInfo
    {
        public ISF_Node originalNode;
        public UInt64 multiSelectIndex;

        public ItemInfo(ISF_Node originalNode, UInt64 multiSelectIndex)
        {
            this.originalNode = originalNode;
            this.multiSelectIndex = multiSelectIndex;
        }
    }
}
