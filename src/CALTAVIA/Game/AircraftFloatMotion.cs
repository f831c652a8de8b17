/*
 * Computes a floating offset in which each axis is a finite sum of cosine terms whose amplitudes
 * form a geometric sequence. Callers set N, Q and the per-axis AVec, TVec and PVec first, then
 * call Start, which builds the three per-axis series from them and resets the clock; changing
 * those properties later has no effect until Start runs again. While working, each Update advances
 * the clock by the given delta and writes the three sums into CurvePosition, and after Stop
 * CurvePosition keeps its last value.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;

	/// <summary>
	/// 飞行器漂浮运动器。
	/// </summary>
	public class AircraftFloatMotion
	{
		#region wave curves

		/// <summary>
		/// For term i (from 0), the amplitude is a·q^i divided by the geometric sum of 1..q^(n-1),
		/// the frequency is (i+1)·t and the phase is i·p, so the amplitudes add up to a.
		/// </summary>
		struct LousyWave
		{
			struct Curve
			{
				public float A {
					get;
					set;
				}
				
				public float N {
					get;
					set;
				}
				
				public float P {
					get;
					set;
				}
				
				public float Eval(float t) {
					return this.A * Mathf.Cos(this.N * t + this.P);
				}
			}

			private Curve[] curves;

			public void SetParams(int n, float q, float a, float t, float p)
			{
				// A non-positive count leaves an empty array, so Eval returns 0.
				if (n <= 0) {
					this.Clear();
					return ;
				}

				this.curves = new Curve[n];
				// 这里求得等比数列求和公式用作 a 的分母。
				var ad = q == 1 ? n : (1 - Mathf.Pow(q, n)) / (1 - q);
				var ak = a / ad;
				var nk = t;
				var pk = 0f;
				for (int i = 0; i < n; i++) {
					this.curves[i].A = ak;
					this.curves[i].N = nk;
					this.curves[i].P = pk;
					ak *= q;
					nk += t;
					pk += p;
				}
			}

			public float Eval(float t)
			{
				var r = 0f;
				for (int i = 0, imax = this.curves.Length; i < imax; ++i) {
					r += this.curves[i].Eval(t);
				}

				return r;
			}

			public void Clear()
			{
				this.curves = new Curve[0];
			}
		}

		#endregion

		float time;
		bool working;

		Vector3 curvePosition;

		/// <summary>
		/// LousyWave is a struct, so SetParams must be called on these fields directly; calling it
		/// on a local copy would leave the field unchanged.
		/// </summary>
		LousyWave xWave,
				  yWave,
				  zWave;

		public AircraftFloatMotion()
		{
			this.xWave = new LousyWave();
			this.yWave = new LousyWave();
			this.zWave = new LousyWave();
		}

		public bool Working {
			get {
				return this.working;
			}
		}

		public int N {
			get;
			set;
		}

		public float Q {
			get;
			set;
		}

		public Vector3 TVec {
			get;
			set;
		}

		public Vector3 AVec {
			get;
			set;
		}

		public Vector3 PVec {
			get;
			set;
		}

		public Vector3 CurvePosition {
			get {
				return this.curvePosition;
			}
		}

		public void Start()
		{
			this.Start(0);
		}

		public void Start(float startTime)
		{
			this.xWave.SetParams(this.N, this.Q, this.AVec.x, this.TVec.x, this.PVec.x);
			this.yWave.SetParams(this.N, this.Q, this.AVec.y, this.TVec.y, this.PVec.y);
			this.zWave.SetParams(this.N, this.Q, this.AVec.z, this.TVec.z, this.PVec.z);

			this.time = startTime;
			this.working = true;
		}

		public void Stop()
		{
			this.working = false;
		}
		
		public void Update(float deltaTime)
		{
			if (!this.working) {
				return;
			}

			// The clock counts up from the startTime passed to Start and is not wrapped.
			this.time += deltaTime;
			this.curvePosition.x = this.xWave.Eval(this.time);
			this.curvePosition.y = this.yWave.Eval(this.time);
			this.curvePosition.z = this.zWave.Eval(this.time);
		}
	}
}
