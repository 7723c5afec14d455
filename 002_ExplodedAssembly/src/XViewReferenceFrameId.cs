using System;

namespace ExplodedAssembly
{
    /// <summary>
    /// A reference frame in the frame list: it shows the frame's name and keeps its id.
    /// </summary>
    public class XViewReferenceFrameId
    {
        private string userId;
        private int id;

        public XViewReferenceFrameId(string userId, int id)
        {
            this.userId = userId;
            this.id = id;
        }

        public int Id
        {
            get { return id; }
        }

        public override string ToString()
        {
            return userId;
        }
    }
}
