/*
 * Hosts two optional IAnimEditorManager instances on a Unity GameObject and gives the editor a
 * free-fly camera. Unity's lifecycle drives it. Start starts the game manager and then the window
 * manager. Update ticks both and then handles camera input, while LateUpdate late-ticks only the
 * game manager. OnDisable and OnApplicationQuit forward to the window manager first, and the last
 * known screen size is kept so the camera's field of view can be recomputed when the resolution
 * changes.
 */
using UnityEngine;
namespace Anim
{
    public class AnimEditorGame:MonoBehaviour
    {
        public IAnimEditorManager windowManager;
        public IAnimEditorManager gameManager;

        /// <summary>
        /// Distance moved per frame by WASD/QE while the right button is held; the middle button
        /// uses SlowMoveDelta instead. Neither is scaled by frame time, so movement speed follows
        /// the frame rate.
        /// </summary>
        const float FastMoveDelta = 0.2f;
        const float SlowMoveDelta = 0.05f;
        
        /// <summary>
        /// Found lazily in Update on this object or its children, and kept once it is non-null.
        /// </summary>
        private Camera animCamera;
        
        void Start()
        {
            // Seeds the stored size so the first Update does not treat the startup resolution as a
            // change.
            Vector2 screenSize = AnimUtil.ScreenSize;
            oldScreenWidth = (int)screenSize.x;
            oldScreenHeight = (int)screenSize.y;
            if (gameManager != null)
                gameManager.Start(gameObject);
            if (windowManager != null)
                windowManager.Start(gameObject);
        }

        void Update()
        {
            if (gameManager != null)
            {
                gameManager.Tick(Time.deltaTime);
            }

            if (windowManager != null)
                windowManager.Tick(Time.deltaTime);
            // Looked up again every frame until a child camera exists, so a camera created after
            // Start is still picked up.
            if (animCamera == null)
            {
                animCamera = GetComponentInChildren<Camera>();
            }
            
            if (animCamera != null)
            {
                Transform trans = animCamera.transform;
                UpdateScreenResolution();
                // Release of the left button is broadcast to components on this GameObject;
                // DontRequireReceiver keeps it silent when none handles OnTouchScreen.
                if(Input.GetMouseButtonUp(0))
				{
					SendMessage("OnTouchScreen",SendMessageOptions.DontRequireReceiver);
				}
                // A new press of either button records the rotation and mouse position that later
                // drags are measured from. If both buttons go down in the same frame, both flags
                // are set and the right button's faster speed wins.
                if (Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
                {
                    rightMousePressed = Input.GetMouseButtonDown(1);
					middleMousePressed = Input.GetMouseButtonDown(2);
                    initCameraRotation = trans.localEulerAngles;
                    initMousePosition = Input.mousePosition;
                }
                if (Input.GetMouseButtonUp(1))
                {
                    rightMousePressed = false;
                }
				if (Input.GetMouseButtonUp(2))
                {
					middleMousePressed = false;
                }
                if (rightMousePressed || middleMousePressed)
                {
                    float delta = rightMousePressed ? FastMoveDelta : SlowMoveDelta;
                    if (Input.GetKey(KeyCode.W)) trans.Translate(0, 0, delta, Space.Self);
                    if (Input.GetKey(KeyCode.S)) trans.Translate(0, 0, -delta, Space.Self);
                    if (Input.GetKey(KeyCode.D)) trans.Translate(delta, 0, 0, Space.Self);
                    if (Input.GetKey(KeyCode.A)) trans.Translate(-delta, 0, 0, Space.Self);
                    if (Input.GetKey(KeyCode.E)) trans.Translate(0, delta, 0, Space.Self);
                    if (Input.GetKey(KeyCode.Q)) trans.Translate(0, -delta, 0, Space.Self);
                    // Rotation is absolute from the press point, not accumulated. Dragging right
                    // by half the screen width gives rotSpeed.x = -0.5·width and a yaw of +90°,
                    // while a full-height vertical drag changes pitch by 90°.
                    Vector2 rotSpeed = initMousePosition - new Vector2(Input.mousePosition.x,Input.mousePosition.y);
                    trans.localEulerAngles = initCameraRotation + new Vector3(90f * rotSpeed.y / Screen.height,
                                                               -180f * rotSpeed.x / Screen.width,0);
                }
            }
        }
        
        private void UpdateScreenResolution()
        {
            Vector2 screenSize = AnimUtil.ScreenSize;
            if ((oldScreenWidth != (int)screenSize.x || oldScreenHeight != (int)screenSize.y) && animCamera != null)
            {
                float reserved;
                // Converts the current field of view through AnimUtil using the previous size,
                // then back for the new size. The reserved output is not used.
                float fovInDeviceSpace = AnimUtil.FovFullToLetterBox(animCamera.fieldOfView, new Vector2(oldScreenWidth, oldScreenHeight));
                animCamera.fieldOfView = AnimUtil.FovLetterBoxToFull(fovInDeviceSpace, out reserved);
                oldScreenWidth = (int)screenSize.x;
                oldScreenHeight = (int)screenSize.y;
            }
        }

        void LateUpdate()
        {
            if (gameManager != null)
                gameManager.LateTick(Time.deltaTime);
        }

        /// <summary>
        /// Stops the window manager before the game manager, the reverse of the order used in
        /// Start.
        /// </summary>
        void OnDisable()
        {
            if (windowManager != null)
                windowManager.Stop();
            if (gameManager != null)
                gameManager.Stop();
        }

        void OnApplicationQuit()
        {
            if (windowManager != null)
                windowManager.OnApplicationQuit();
            if (gameManager != null)
                gameManager.OnApplicationQuit();
        }

        private bool rightMousePressed;
        private bool middleMousePressed;
        private Vector3 initCameraRotation;
        private Vector2 initMousePosition;
        private int oldScreenWidth, oldScreenHeight;
    }
}
