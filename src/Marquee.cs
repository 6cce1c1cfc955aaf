using UnityEngine;

    /// <summary>
    /// Marquee component that displays a text
    /// scrolling from right to left across the top or bottom of the screen.
    /// These text and colors are customizable.
    /// </summary>
public class Marquee : MonoBehaviour {
		
		[SerializeField]
		private bool _showTicker = false;
		
		public bool ShowTicker { 
			get { 
				return _showTicker; 
			} 
			set { 
				_showTicker = value; 
			} 
		}	
		
		
		 /// <summary>
        /// Singleton instance of the script.  Useful if you only have one Marquee in a scene!
        /// </summary>
        private static Marquee instance = null;
        public static Marquee Instance
        {
            get { return instance; }
        }
	
		#region Source Data

        /// <summary>
        /// Heading text
        /// </summary>
        [SerializeField]
        private string _heading = string.Empty;
        /// <summary>
        /// Message text
        /// </summary>
        [SerializeField]
        private string _message = string.Empty;

        /// <summary>
        /// Background texture used for the Message
        /// </summary>
        public Texture2D boxImage;
        /// <summary>
        /// Background texture used for the Heading
        /// </summary>
        public Texture2D labelImage;

        /// <summary>
        /// Whether to position at the top or bottom of the screen
        /// </summary>
        public bool positionTop = true;
        /// <summary>
        /// Message scroll speed in Pixels per second
        /// </summary>
        public float scrollSpeed = 50;

        /// <summary>
        /// Color for the heading Text
        /// </summary>
        [SerializeField]
        private Color _headingColor = new Color(1, 1, 1, 1);
        /// <summary>
        /// Color for the message Text
        /// </summary>
        [SerializeField]
        private Color _messageColor = new Color(1, 1, 1, 1);
        #endregion

        #region rectangles
        private Rect messageRect;
        private Rect headingRect;
        private Rect boxRect;
        private Rect headingBoxRect;
        #endregion
		
		
        #region Properties
        /// <summary>
        /// Sets the Message of the Marquee
        /// </summary>
        /// <example>marquee.Message = "Hello World!";</example>
        public string Message
        {
            set { 
				_message = value; 
			}
        }
        #endregion
		
		
		void Awake()
    	{
        // Store a reference to this Marquee when Awake is called.
        	instance = this;
    	}
		

        /// <summary>
        /// Update the processing and render the gui
        /// </summary>
    void OnGUI() {
		if(_showTicker) 
			processGUI();

    }

     

    private void processGUI() {
        #region Heading
        if (headingRect.width == 0)
        {
            //The size for the heading box
            Vector2 size = GUI.skin.label.CalcSize(new GUIContent(_heading));
            //set the position for the heading box
            headingRect.x = 0;
            headingRect.width = size.x + 10;
            headingRect.height = size.y;
            headingRect.y = positionTop ? 0 : Screen.height - size.y;

            //set the position for the heading text
            headingBoxRect.x = 5;
            headingBoxRect.width = size.x;
            headingBoxRect.height = size.y;
            headingBoxRect.y = positionTop ? 3 : Screen.height - (size.y - 3);
        }
        #endregion

        #region Message
        Vector2 sizeMessage = GUI.skin.label.CalcSize(new GUIContent(_message));
        if (messageRect.width == 0)
        {
            //Set the position for the message box
            messageRect.x = sizeMessage.x + headingRect.width;
            messageRect.width = sizeMessage.x;
            messageRect.height = sizeMessage.y;
            messageRect.y = positionTop ? 0 : Screen.height - sizeMessage.y;
        }
        else
        {
            //Make sure the width matches the amount of text
            messageRect.width = sizeMessage.x;
            messageRect.height = sizeMessage.y;
        }

        //Set the message scroll speed based on fixed update frequency
        messageRect.x -= Time.fixedDeltaTime * scrollSpeed;
        //If it has moved off the left edge then bring it back to the right
        if (messageRect.x < -messageRect.width)
        {
            messageRect.x = Screen.width;
        }
        #endregion

        #region Box onscreen
        if (boxRect.width == 0)
        {
            //Set the background box for the message
            boxRect.width = Screen.width - headingRect.width;
            boxRect.height = messageRect.height;
            boxRect.x = headingRect.width;
            boxRect.y = positionTop ? 0 : Screen.height - messageRect.height;
        }

        GUIStyle backStyle = new GUIStyle();
        backStyle.normal.background = boxImage;
        GUI.Box(boxRect, string.Empty, backStyle);
        #endregion

        #region moving message
        GUIStyle messageColor = new GUIStyle();
        messageColor.normal.textColor = _messageColor;

        messageRect.width = messageRect.width + _message.Length;
        GUI.Label(messageRect, _message, messageColor);
        #endregion

        #region static Label
        GUIStyle labelStyle = new GUIStyle();
        labelStyle.normal.background = labelImage;

        GUI.Box(headingRect, string.Empty, labelStyle);
        #endregion

        #region heading text
        GUIStyle headingColor = new GUIStyle();
        headingColor.normal.textColor = _headingColor;

        GUI.Label(headingBoxRect, _heading, headingColor);
        #endregion
    }

	


}
