using System.Collections.Generic;
using detour;

namespace CALTAVIA.Navigation
{
    /// <summary>
    /// Outcome of a navigation mesh query: succed, or the reason it failed.
    /// </summary>
    public struct NavimeshResult
    {
        public bool succed;
        public string error_info;
    }

    /// <summary>
    /// A loaded navigation mesh: path and reachability queries, area switches, and debug drawing.
    /// </summary>
    public interface INavimesh
    {
        NavimeshResult FindPath(dtVector3 from, dtVector3 to, ref List<dtVector3> path);
        NavimeshResult IsReachable(dtVector3 from, dtVector3 to);
        NavimeshResult PointOnMesh(dtVector3 point);
        void ChangeAreaPassable(byte area, dtVector3 direction, bool passable, bool isOneWay);
        byte[] GetCustomData();
        void PrepareRender();
        void RenderNaviMesh();
        void RenderPathStep(dtVector3 from, dtVector3 to);
        void RenderPath(List<dtVector3> path);
    }
}
