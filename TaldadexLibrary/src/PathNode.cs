/*
 * A mutable value type that pairs an integer id with a 3D position. A default instance holds 0 and
 * Vector3.Zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace TaldadexLibrary
{
    public struct PathNode
    {
        private int nodeID;
        private Vector3 node;

        public int NodeID
        {
            set { nodeID = value; }
            get { return nodeID; }
        }

        public Vector3 Node
        {
            set { node = value; }
            get { return node; }
        }
    }
}
