using UnityEngine;

namespace InputManager
{
    public sealed class InputController
    {
        private static OrientationMode m_orientationMode;

        //========== SINGLETON ==========//

        /// <summary>
        /// Inner class to lazy assign instance of singleton.
        /// </summary>
        private class Nested
        {
            internal static readonly InputController instance = new InputController();
        }

        /// <summary>
        /// Private singleton constructor.
        /// </summary>
        private InputController() { }

        /// <summary>
        /// Real singleton instance. Enforces laziness.
        /// </summary>
        public static InputController Instance
        {
            get { return Nested.instance; }
        }

        /// <summary>
        /// Gets the current key and updates it if
        /// a mobile device is being used.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            bool result = false;
            bool toggle = true;
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    result = true;
                }
            }
            if (toggle == false)
            {
                result = Input.GetKeyDown(key);
            }
            return result;
        }

		/// <summary>
        /// Gets the current key and updates it if
        /// a mobile device is being used.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            bool result = false;
            bool toggle = true;
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    result = true;
                }
            }
            if (toggle == false)
            {
                result = Input.GetKeyUp(key);
            }
            return result;
        }

		/// <summary>
        /// Gets the current key and updates it if
        /// a mobile device is being used.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            bool result = false;
            bool toggle = true;
            if (Input.touchCount > 0)
            {
                result = true;
            }
            if (toggle == false)
            {
                result = Input.GetKey(key);
            }
            return result;
        }
		
		
		public static Vector3 position
		{
			get
			{
				Vector3 result = Camera.mainCamera.transform.position; //default
				bool toggle = true;
				if(Input.touchCount > 0)
				{
					result = Input.GetTouch(0).position;
				}
				if(toggle == false)
				{
					result = Input.mousePosition;
				}
				return result;
			}
		}
		
        public static void SetOrientationMode(OrientationMode o) { m_orientationMode = o; }

        /// <summary>
        /// Updates all necessary key inputs.
        /// </summary>
        public void Update()
        {
            PerformOrientation();
        }

        private static void PerformOrientation()
        {
            switch (m_orientationMode)
            {
                case OrientationMode.DEFAULT:
                    break;

                case OrientationMode.DYNAMIC:
                    switch (Input.deviceOrientation)
                    {
                        case DeviceOrientation.LandscapeLeft:
                            Screen.orientation = ScreenOrientation.LandscapeLeft;
                            break;
                        case DeviceOrientation.LandscapeRight:
                            Screen.orientation = ScreenOrientation.LandscapeRight;
                            break;
                        case DeviceOrientation.Portrait:
                            Screen.orientation = ScreenOrientation.Portrait;
                            break;
                        case DeviceOrientation.PortraitUpsideDown:
                            Screen.orientation = ScreenOrientation.PortraitUpsideDown;
                            break;
                    }
                    break;
            }
        }
    }
}
