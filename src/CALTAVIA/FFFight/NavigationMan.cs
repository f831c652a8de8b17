/*
 * Keeps the current navigation mesh and answers path, distance, reachability and on-mesh queries
 * against it, giving permissive answers when no mesh is set. SetNavimesh stores the mesh, rebuilds
 * the area id table from the mesh's custom data, then raises the mesh-set event; passing null goes
 * through ClearNavimesh instead. Both public path queries run through the private GetPath and
 * share the tempPath buffer, so each call overwrites what the last one left there. The move events
 * are only raised when outside code calls NotifyMoveStarted or NotifyMoveEnded.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA.FFFight
{
    public class NavigationMan : Singleton<NavigationMan>
    {
        public FFAction<CALTAVIA.Navigation.INavimesh> OnMeshSetted;
        public FFAction OnMeshCleared;
        public FFAction<NavigationAgent> OnMoveStarted;
        public FFAction<NavigationAgent> OnMoveEnded;

        public void NotifyNavimeshSetted(CALTAVIA.Navigation.INavimesh mesh) {
            // Each notifier checks for null so raising an event with no subscribers is a no-op.
            if (OnMeshSetted != null) {
                OnMeshSetted(mesh);
            }
        }

        public void NotifyNavimeshCleared() {
            if (OnMeshCleared != null) {
                OnMeshCleared();
            }
        }

        public void NotifyMoveStarted(NavigationAgent agent) {
            if (OnMoveStarted != null) {
                OnMoveStarted(agent);
            }
        }

        public void NotifyMoveEnded(NavigationAgent agent) {
            if (OnMoveEnded != null) {
                OnMoveEnded(agent);
            }
        }

        private CALTAVIA.Navigation.INavimesh navimesh = null;
		
		/// <summary>
		/// Scratch buffer reused by GetPath and GetPathDistance; its contents are replaced on every
		/// call.
		/// </summary>
		private List<detour.dtVector3> tempPath = new List<detour.dtVector3>();

        /// <summary>
        /// Area ids read from the mesh's custom data; an id's position in this array plus one is
        /// the area byte passed to ChangeAreaPassable.
        /// </summary>
        private int[] areaTypeDict = null;

        public void SetNavimesh(CALTAVIA.Navigation.INavimesh navimesh) {
            if (navimesh == null) {
                this.ClearNavimesh();
            }
            else { 
                this.navimesh = navimesh;
                this._ParseAreaTypeDict();
                this.NotifyNavimeshSetted(navimesh);
            }
        }

        public void ClearNavimesh() {
            this.navimesh = null;
            this.NotifyNavimeshCleared();
        }

        public bool HasNavimesh() {
            return this.navimesh != null;
        }

        public void GetPath(FFVector3 from, FFVector3 to, ref List<FFVector3> path) {
            // tempPath is a List<dtVector3>, so this call resolves to the private overload, and
            // the result is then converted point by point into the caller's list.
            this.GetPath(from, to, ref this.tempPath);
            path.Clear();
            for (int i = 0; i < tempPath.Count; ++i) {
                path.Add((FFVector3)tempPath[i]);
            }
        }

		private void GetPath(FFVector3 from, FFVector3 to, ref List<detour.dtVector3> path) {
			bool succed = false;
			path.Clear ();
			if (this.navimesh != null) {
				succed = this.navimesh.FindPath ((detour.dtVector3)from, (detour.dtVector3)to, ref path).succed;
			}

			// On failure, an empty result or no mesh, the path becomes the single point `to`, so
			// callers always get at least one point and movement goes straight to the target.
			if(!succed || path.Count == 0){
				path.Add((detour.dtVector3)to);
			}
		}

		public bool IsReachable(FFVector3 from, FFVector3 to) {
			if (this.navimesh != null) {
				return this.navimesh.IsReachable ((detour.dtVector3)from, (detour.dtVector3)to).succed;
			}
			// Without a mesh every target counts as reachable.
			return true;
		}


        public float GetPathDistance(FFVector3 from, FFVector3 to) {
            this.tempPath.Clear();
            this.GetPath(from, to, ref this.tempPath);
            // The distance comes from the same path GetPath builds, so with no mesh the one-point
            // path [to] yields 0.
            return this._calculateDistance(this.tempPath);
		}

		public bool PointOnMesh(FFVector3 point) {
			if (this.navimesh != null) {
				return this.navimesh.PointOnMesh ((detour.dtVector3)point).succed;
			}
			// Without a mesh every point counts as on the mesh.
			return true;
		}

        public void ChangeStageUnitStatus(int id, FFRotation1 direction, bool passable, bool isOneWay)
        {
            // Ignored until a mesh is set and its area table has been parsed.
            if (this.navimesh == null || this.areaTypeDict == null) {return; }
            int index = this.areaTypeDict.IndexOfEx(id);
            // A negative index means the id is not in the table, so nothing changes.
            if (index < 0) {
                return;
            }
            // For example an id stored first in the table maps to area 1; the 2D direction's x and
            // y become the x and z of a flat vector.
            this.navimesh.ChangeAreaPassable((byte)(index + 1), new detour.dtVector3(direction.x, 0.0f, direction.y), passable, isOneWay);
        }

        private void _ParseAreaTypeDict() {
            byte[] buff = this.navimesh.GetCustomData();
            if (buff == null) {
                this.areaTypeDict = new int[0];
            }
            else {
                // Integer division drops trailing bytes, so a 10-byte buffer gives two ids; each
                // is read with BitConverter in the machine's byte order.
                this.areaTypeDict = new int[buff.Length / 4];
                for (int i = 0; i < this.areaTypeDict.Length; ++i) {
                    this.areaTypeDict[i] = System.BitConverter.ToInt32(buff, i * 4);
                }
            }
        }

        /// <summary>
        /// Sums only horizontal segment lengths: for points (0,0,0) and (3,5,4) the height change
        /// of 5 is dropped and the result is 5. An empty or one-point path gives 0.
        /// </summary>
        private float _calculateDistance(List<detour.dtVector3> pathes) {
            if (pathes.Count <= 0) {
                return 0;
            }
            float dis = 0;
            detour.dtVector3 prev = pathes[0];
            for (int i = 1; i < pathes.Count; ++i) {
                detour.dtVector3 current = pathes[i];
                detour.dtVector3 v = current - prev;
                v.y = 0;
                dis += detour.dtVector3.Magnitude(v);
                prev = current;
            }
            return dis;
        }
    }
}
