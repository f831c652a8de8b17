/*
 * Describes the shader changes an action applies to a model: an optional initial shader state and
 * a list of timed transitions between two states. GetShaderDataBetweenStartAndEnd builds the state
 * at a given point of a transition into one shared static ShaderData, taking ShaderParam objects
 * from a pool. RecycleShaderParam returns those objects to the pool and empties the list.
 * SetShaderData pushes a state onto a model, first switching its shader if asked. Because both
 * statics reuse one instance, a result must be applied before the next interpolation or recycle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unique {
	public class GFXShaderData {
		public bool isUseShaderFX = false;

		public bool isInitShader = false;

		public ShaderData shaderInitData = new ShaderData ();

		public bool isShaderAnimation = false;

		public List<ShaderFX> shaderFXs = new List<ShaderFX>();

		static ShaderData RawShaderData = new ShaderData ();

		/// <summary>
		/// The pool creates a new ShaderParam whenever it needs one.
		/// </summary>
		static Pool<ShaderParam> ShaderParamPool = new Pool<ShaderParam>(() => new ShaderParam());

		public static void RecycleShaderParam()
		{
			for (int i = 0; i < RawShaderData.shaderParams.Count; i++)
			{
                ShaderParamPool.Recycle(RawShaderData.shaderParams[i]);
			}
			RawShaderData.shaderParams.Clear ();
		}

		/// <summary>
		/// Computes lerp = (current - delay) / escape. For example, delay 0.5, escape 2 and current
		/// 1.5 give 0.5, so a Single going from 0 to 10 becomes 5. The value is not clamped: at
		/// current 3.5 it is 1.5, giving 15. With escape 0 the float division gives infinity or
		/// NaN.
		/// </summary>
		public static ShaderData GetShaderDataBetweenStartAndEnd(ShaderFX shaderFX, float current)
		{
			// Clearing here drops any params still in the list without returning them to the pool.
			// Call RecycleShaderParam first to return them.
			RawShaderData.shaderParams.Clear ();
			ShaderData end = shaderFX.end;
			ShaderData start = shaderFX.start;
			float lerp = (current - shaderFX.delay) / shaderFX.escape;

			// A param is produced only for a key found in both end and start, and its type comes
			// from end. Each duplicate key in start adds one more param.
			for (int i = 0; i < end.shaderParams.Count; i++) {
				for (int j = 0; j < start.shaderParams.Count; j++) {
					if (end.shaderParams[i].key.Equals(start.shaderParams[j].key)) {

						ShaderParam shaderParam = ShaderParamPool.Spawn();
						shaderParam.type = end.shaderParams[i].type;
						shaderParam.key = end.shaderParams[i].key;

						if (shaderParam.type == ShaderValueType.Texture) {

							// Textures are not blended; the start texture is always used.
							shaderParam.tex = start.shaderParams[j].tex;

						} else if (shaderParam.type == ShaderValueType.Single) {

							float sub = end.shaderParams[i].single - start.shaderParams[j].single;
							shaderParam.single = start.shaderParams[j].single + (sub * lerp);

						} else if (shaderParam.type == ShaderValueType.Color) {

							float r = end.shaderParams[i].color.r - start.shaderParams[j].color.r;
							float g = end.shaderParams[i].color.g - start.shaderParams[j].color.g;
							float b = end.shaderParams[i].color.b - start.shaderParams[j].color.b;
							float a = end.shaderParams[i].color.a - start.shaderParams[j].color.a;
							shaderParam.color.r = start.shaderParams[j].color.r + (r * lerp);
							shaderParam.color.g = start.shaderParams[j].color.g + (g * lerp);
							shaderParam.color.b = start.shaderParams[j].color.b + (b * lerp);
							shaderParam.color.a = start.shaderParams[j].color.a + (a * lerp);

						} else if (shaderParam.type == ShaderValueType.Vector3) {

							float x = end.shaderParams[i].vec.x - start.shaderParams[j].vec.x;
							float y = end.shaderParams[i].vec.y - start.shaderParams[j].vec.y;
							float z = end.shaderParams[i].vec.z - start.shaderParams[j].vec.z;
							shaderParam.vec.x = start.shaderParams[j].vec.x + (x * lerp);
							shaderParam.vec.y = start.shaderParams[j].vec.y + (y * lerp);
							shaderParam.vec.z = start.shaderParams[j].vec.z + (z * lerp);

						}

						RawShaderData.shaderParams.Add (shaderParam);
					}
				}
			}

			return RawShaderData;
		}


		/// <summary>
		/// When isNewShader is set but shaderFile is empty, the current shader is kept. The params
		/// are applied in either case.
		/// </summary>
		public static void SetShaderData(ShaderData shaderData, Model model)
		{
			if (shaderData.isNewShader) {

				if (!ExtendedString.IsNullOrEmpty (shaderData.shaderFile)) {

					Shader shader = ShaderManager.Find (shaderData.shaderFile, true);

					model.SetMaterialShader (shader);

				}

			}


			for (int i = 0; i < shaderData.shaderParams.Count; i++) {
				ShaderValueType type = shaderData.shaderParams [i].type;
				string key = shaderData.shaderParams [i].key;

				if (type == ShaderValueType.Texture) {

					model.SetMaterialProperty (key, shaderData.shaderParams [i].tex);

				} else if (type == ShaderValueType.Single) {

					model.SetMaterialProperty (shaderData.shaderParams [i].key, shaderData.shaderParams [i].single);

				} else if (type == ShaderValueType.Color) {

					model.SetMaterialProperty (shaderData.shaderParams [i].key, shaderData.shaderParams [i].color);

				} else if (type == ShaderValueType.Vector3) {

					// Unity's conversion to Vector4 sets w to 0.
					model.SetMaterialProperty (shaderData.shaderParams [i].key, (Vector4)shaderData.shaderParams [i].vec);

				}

			}


		}

		/// <summary>
		/// The binary writer stores these values as Int32, so the numbers are part of the file
		/// format.
		/// </summary>
		public enum ShaderValueType
		{
			Texture = 0,

			Single = 1,

			Color = 2,

			Vector3 = 3,

		}

		/// <summary>
		/// Holds every kind of value. SetShaderData uses only the field that matches type, while
		/// the writer writes every field.
		/// </summary>
		public class ShaderParam : IPoolItem
        {

            public string key;

            public ShaderValueType type;

            public string tex;

            public float single;

            public Color color;

            public Vector3 vec;

			public void OnPreRecycle() {
			}

			public void Dispose() {}
        }

        public class ShaderData
        {
			public bool isNewShader = false;

			public string shaderFile = "";

			public List<ShaderParam> shaderParams = new List<ShaderParam>();
        }


        public class ShaderFX
        {
			public ShaderData start = new ShaderData();

			public ShaderData end = new ShaderData();

			/// <summary>
			/// In the lerp formula, escape is the transition's duration and delay is the time
			/// before it starts. TotalTime is their sum.
			/// </summary>
			public float escape = 0.0f;

			public float delay = 0.0f;

			public float TotalTime { get { return escape + delay; } }
		}

	}

}
