namespace CALTAVIA.Fight
{
	/// <summary>
	/// One key of a skill's camera zoom: when it starts (CreateTime), how long it zooms in, stays and
	/// zooms out, and where the camera follows the caster from.
	/// </summary>
	public class ZoomKeyFrame
	{
		public long CreateTime { get; private set; }
		public float ZoomInTime { get; private set; }
		public float StayTime { get; private set; }
		public float ZoomOutTime { get; private set; }
		public float FollowDistance { get; private set; }
		public FFVector3 FollowRelativePosition { get; private set; }
		public FFVector3 FollowRelativeRotation { get; private set; }
		public float FOV { get; private set; }

		public ZoomKeyFrame(long createTime, float zoomInTime, float stayTime, float zoomOutTime, float followDistance, FFVector3 followRelativePosition, FFVector3 followRelativeRotation, float fOV)
		{
			CreateTime = createTime;
			ZoomInTime = zoomInTime;
			StayTime = stayTime;
			ZoomOutTime = zoomOutTime;
			FollowDistance = followDistance;
			FollowRelativePosition = followRelativePosition;
			FollowRelativeRotation = followRelativeRotation;
			FOV = fOV;
		}

		/// <summary>
		/// Orders key frames by their start.
		/// </summary>
		public static int Compare(ZoomKeyFrame a, ZoomKeyFrame b)
		{
			return a.CreateTime.CompareTo(b.CreateTime);
		}
	}
}
