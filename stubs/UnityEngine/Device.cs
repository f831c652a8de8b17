// Stands in for the Unity engine: the device and its settings (Screen, Input, SystemInfo, quality and
// render settings). The player runs headless: a fixed-size screen, no keys, mouse buttons or touches.
using System;

namespace UnityEngine
{
	public partial struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static partial class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static partial class Screen
	{
		static int m_Width = 1280, m_Height = 720;

		public static int width { get { return m_Width; } }
		public static int height { get { return m_Height; } }
		/// <summary>
		/// A fixed 96, where Unity reports the display's own dpi.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = -2;
		public static Resolution currentResolution { get { return new Resolution { width = m_Width, height = m_Height }; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// Takes effect at once, so Screen.width and Screen.height change within this call,
			// while Unity applies a new resolution at the end of the frame.
			m_Width = width;
			m_Height = height;
			fullScreen = fullscreen;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public partial struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		Backspace = 8, Return = 13, Escape = 27, Space = 32, Delete = 127,
		Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		A = 97, B = 98, D = 100, E = 101, J = 106, K = 107, L = 108, Q = 113, S = 115, U = 117, W = 119,
		Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, KeypadEnter = 271,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304,
		JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333, JoystickButton4 = 334, JoystickButton5 = 335
	}

	public static partial class Input
	{
		// Where the pointer is: the host (the player's tap) puts it.
		public static Vector3 mousePosition { get; set; }
		// The frame a finger's tap goes down in, at the pointer: the touch begins and the mouse button 0,
		// which the engine works from touches too, is down; the next frame the finger lifts (the touch ends).
		// The host (the player's tap) puts it.
		public static int pointerDownFrame { get; set; } = -1;
		public static int touchCount { get { return Time.frameCount == pointerDownFrame || Time.frameCount == pointerDownFrame + 1 ? 1 : 0; } }
		public static bool anyKeyDown { get { return false; } }
		public static string inputString { get { return ""; } }

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == pointerDownFrame; }
		/// <summary>
		/// Never true, even in the frame after pointerDownFrame when the touch ends, while Unity
		/// reports the release of a pressed button.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount)
				throw new ArgumentException("Index out of bounds.");
			return new Touch { position = mousePosition, phase = Time.frameCount == pointerDownFrame ? TouchPhase.Began : TouchPhase.Ended };
		}
	}

	public enum DeviceType { Desktop = 3 }

	public enum GraphicsDeviceType { Null = 4 }

	public enum NPOTSupport { Full = 2 }

	// The machine the player runs on, with no graphics device. A player on another data folder is
	// another device (its own identity: two players on one server stand-in are two users).
	public static partial class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName + "-" + Application.DataRoot; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		/// <summary>
		/// Read from the memory the .NET collector may use, which a container limit or GC setting
		/// can make smaller than the machine's RAM that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return ""; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0"; } }
		public static GraphicsDeviceType graphicsDeviceType { get { return GraphicsDeviceType.Null; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static bool graphicsMultiThreaded { get { return false; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int maxTextureSize { get { return 4096; } }
		public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
		public static int supportedRenderTargetCount { get { return 0; } }
		public static bool supportsAccelerometer { get { return false; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsGyroscope { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsInstancing { get { return false; } }
		public static bool supportsLocationService { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsRenderToCubemap { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsSparseTextures { get { return false; } }
		public static bool supportsStencil { get { return false; } }
		public static bool supports3DTextures { get { return false; } }
		public static bool supportsVibration { get { return false; } }
	}

	public static partial class QualitySettings
	{
		static int level = 2;

		public static int masterTextureLimit { get; set; }
		public static int antiAliasing { get; set; }
		public static int pixelLightCount { get; set; } = 4;

		public static int GetQualityLevel() { return level; }
		/// <summary>
		/// Stores any index as given and changes no other setting, while Unity applies that level's
		/// preset, such as its pixelLightCount.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
	}

	public enum FogMode { Linear = 1 }

	public static partial class RenderSettings
	{
		public static bool fog { get; set; }
		public static FogMode fogMode { get; set; } = FogMode.Linear;
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static Rendering.AmbientMode ambientMode { get; set; }
		public static Color ambientLight { get; set; } = Color.black;
		public static Color ambientSkyColor { get; set; } = Color.black;
		public static Color ambientEquatorColor { get; set; } = Color.black;
		public static Color ambientGroundColor { get; set; } = Color.black;
		public static float flareFadeSpeed { get; set; } = 3f;
		public static float flareStrength { get; set; } = 1f;
		public static float haloStrength { get; set; } = 0.5f;
		public static Material skybox { get; set; }
	}

	public static partial class Handheld
	{
		public static void Vibrate() {}
	}

	public static partial class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }
	}
}

namespace UnityEngine.Rendering
{
	public enum AmbientMode { Trilight = 1 }

	public enum BlendMode { SrcAlpha = 5, OneMinusSrcAlpha = 10 }

	public enum CullMode { Off = 0 }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
		public string oldName { get; private set; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine
{
	public partial struct NetworkPlayer
	{
		public string ipAddress
		{
			get
			{
				foreach (System.Net.IPAddress a in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
					if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(a))
						return a.ToString();
				return "127.0.0.1";
			}
		}
	}

	public static partial class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
