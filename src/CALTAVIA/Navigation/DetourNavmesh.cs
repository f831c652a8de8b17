// Stand-in for the game's binding to the Detour navigation-mesh library, which is not rebuilt (no
// registry serves it): a loaded mesh is one open plane. Every point is on it, every point reaches
// every other along the straight segment, and it has no areas (no custom data), so area switches
// change nothing. Nothing is drawn.
using System.Collections.Generic;
using System.IO;
using detour;

namespace CALTAVIA.Navigation
{
    public class DetourNavmesh : INavimesh
    {
        public struct Result
        {
            public bool succed;
            public string error_info;
        }

        /// <summary>Reads the navmesh file; an empty one fails.</summary>
        public Result LoadScene(Stream stream)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            if (buffer.Length == 0)
                return new Result { succed = false, error_info = "empty navigation mesh" };
            return new Result { succed = true };
        }

        public NavimeshResult FindPath(dtVector3 from, dtVector3 to, ref List<dtVector3> path)
        {
            if (path == null)
                path = new List<dtVector3>();
            path.Clear();
            path.Add(from);
            path.Add(to);
            return new NavimeshResult { succed = true };
        }

        public NavimeshResult IsReachable(dtVector3 from, dtVector3 to)
        {
            return new NavimeshResult { succed = true };
        }

        public NavimeshResult PointOnMesh(dtVector3 point)
        {
            return new NavimeshResult { succed = true };
        }

        public void ChangeAreaPassable(byte area, dtVector3 direction, bool passable, bool isOneWay)
        {
        }

        public byte[] GetCustomData()
        {
            return null;
        }

        public void PrepareRender()
        {
        }

        public void RenderNaviMesh()
        {
        }

        public void RenderPathStep(dtVector3 from, dtVector3 to)
        {
        }

        public void RenderPath(List<dtVector3> path)
        {
        }
    }
}
