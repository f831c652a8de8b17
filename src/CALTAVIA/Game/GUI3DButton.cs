/*
 * Makes a 3D scene object act as a press-and-release button. Awake registers it with
 * GUI3DEventManager and records its scale and each child renderer's shader, and OnDestroy
 * unregisters it. ClickDown starts a press, and Update then runs ClickHold every frame to grow the
 * object and fade the highlight. ClickUp and ClickCancel restore both, but only ClickUp broadcasts
 * BUTTON_CLICK with eventName, and only for a press no longer than clickTimeout. SetClickEnable
 * gates the press calls and swaps the recorded renderers between the gray shader and their
 * originals.
 */
using System.Collections.Generic;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 游戏3D物体按钮类
	/// </summary>
	public class GUI3DButton : GUI3DObject
	{
		/// <summary>
		/// 是否可点击
		/// </summary>
		private bool clickEnable = true;
		/// <summary>
		/// 按下放大比例
		/// </summary>
		public float scaleRatio = 1.2f;
		/// <summary>
		/// 是否不可点击变灰
		/// </summary>
		public bool gray = true;
		/// <summary>
		/// 是否按下高亮
		/// </summary>
		public bool clickHighLight = true;
		/// <summary>
		/// 超时时长
		/// </summary>
		public float clickTimeout = 0.5f;
		/// <summary>
		/// 按下触发的事件类型
		/// </summary>
		public string eventName;
		/// <summary>
		/// 是否启用按下放大
		/// </summary>
		public bool clickScale;
		/// <summary>
		/// 闪烁渲染设置，高亮Shader
		/// </summary>
		public Renderer highLightRenderer;
		/// <summary>
		/// 所有渲染对象原始shader
		/// </summary>
		private Dictionary<Renderer, Shader> orShaders = new Dictionary<Renderer, Shader>();
		/// <summary>
		/// 专用特效活跃标记
		/// </summary>
		public GameObject specialEffect;

		/// <summary>
		/// Set by ClickDown and cleared by ClickUp or ClickCancel; while it is true and the button
		/// is enabled, Update calls ClickHold.
		/// </summary>
		private bool isClick = false;
		/// <summary>
		/// Captured in Awake; scaling during a press is relative to it, and every release restores
		/// it.
		/// </summary>
		private Vector3 orScale;
		private float clickTime = 0f;
		/// <summary>
		/// 按下放大时长
		/// </summary>
		private const float ScaleTime = 0.2f;
		/// <summary>
		/// 按下变灰效果Shader
		/// </summary>
		private Shader grayShader;
		/// <summary>
		/// 闪烁渲染设置，高亮Material
		/// </summary>
		private Material highLightMat;

		private void Awake()
		{
			Singleton<GUI3DEventManager>.Instance.RegisterButtonEvent(this);
			orScale = gameObject.transform.localScale;

			// Includes the object's own renderer; only renderers with a material are recorded, and
			// these are the ones SetGray switches.
			Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < renderers.Length; ++i)
			{
				Renderer render = renderers[i];
				if (render.material != null)
				{
					orShaders.Add(render, render.material.shader);
				}
			}

			grayShader = ShaderManager.Find("LordeRexGame/FF_Battle/FFT0_Battle_Gray");

			if (clickHighLight && highLightRenderer != null)
			{
				// Stays null when highlighting is off or no renderer is set, which turns off the
				// visibility fading.
				highLightMat = highLightRenderer.material;
			}
		}

		private void Update()
		{
			if (clickEnable == false)
				return;

			if (isClick)
			{
				ClickHold();
			}
		}

		private void OnDestroy()
		{
			Singleton<GUI3DEventManager>.Instance.UnregisterButtonEvent(this);

			this.grayShader = null;

			orShaders.Clear();
		}

		/// <summary>
		/// 查询是否点击
		/// </summary>
		/// <returns></returns>
		public bool IsClicked()
		{
			return isClick;
		}
		/// <summary>
		/// 启用特效
		/// </summary>
		/// <param name="enable"></param>
		public void EnableEffect(bool enable)
		{
			if (specialEffect != null)
			{
				specialEffect.SetActive(enable);
			}
		}
		/// <summary>
		/// 设置能否点击
		/// </summary>
		/// <param name="val"></param>
		public void SetClickEnable(bool val)
		{
			if (!val)
			{
				// Must run while clickEnable is still true, because ClickCancel returns early when
				// disabled; it drops any press in progress.
				ClickCancel();
			}
			clickEnable = val;

			if (!clickEnable)
			{
				SetGray(true);
			}
			else
			{
				SetGray(false);
			}
		}
		/// <summary>
		/// 设置渲染材质是否灰化
		/// </summary>
		/// <param name="enable"></param>
		private void SetGray(bool enable)
		{
			if (gray == false)
				return;
			
			var e = orShaders.GetEnumerator();
			while (e.MoveNext())
			{
				Renderer render = e.Current.Key;
				if (enable)
				{
					render.material.shader = grayShader;
				}
				else
				{
					render.material.shader = e.Current.Value;
				}
			}
		}
		/// <summary>
		/// 按下
		/// </summary>
		public void ClickDown()
		{
			if (clickEnable == false)
				return;

			isClick = true;
			clickTime = 0f;
		}
		/// <summary>
		/// 抬起
		/// </summary>
		public void ClickUp()
		{
			if (clickEnable == false)
				return;

			isClick = false;
			this.gameObject.transform.localScale = orScale;
			if (highLightMat != null)
			{
				highLightMat.SetFloat("_Visibility", 1f);
			}
			//超时抬起将不执行
			if (clickTime > clickTimeout)
			{
				return;
			}
	
			Singleton<GUI3DEventManager>.Instance.BroadcastEvent(GUI3DEventType.BUTTON_CLICK, eventName);
		}
		/// <summary>
		/// 取消按下
		/// </summary>
		public void ClickCancel()
		{
			if (clickEnable == false)
				return;

			isClick = false;
			this.gameObject.transform.localScale = orScale;
			if (highLightMat != null)
			{
				highLightMat.SetFloat("_Visibility", 1f);
			}
		}
		/// <summary>
		/// 按住
		/// </summary>
		private void ClickHold()
		{
			clickTime += Time.deltaTime;

			if (clickScale)
			{
				// With scaleRatio 1.2, after 0.1 seconds t is 0.5 and the scale is 1.1, reaching
				// 1.2 at 0.2 seconds.
				float scale = Mathf.Lerp(1f, scaleRatio, clickTime / ScaleTime);
				scale = Mathf.Clamp(scale, 1f, scaleRatio);
				this.gameObject.transform.localScale = orScale * scale;
			}
			//闪烁
			if (highLightMat != null)
			{
				// At 0.05 seconds visibility is 0.75, and it stays at 0 after 0.2 seconds until a
				// release sets it back to 1.
				float visib = Mathf.Max(1f - clickTime / ScaleTime, 0);
				highLightMat.SetFloat("_Visibility", visib);
			}
		}
	}
}
