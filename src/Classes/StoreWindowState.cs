/*
 * Holds one shared set of window position and size values, reached through the lazily created
 * Instance. Each field holds -1 until a value is stored, and Set reports whether any setter has
 * run.
 */
namespace AIM_Controller.Classes
{
    /// <summary>
    /// Window state tool
    /// </summary>
    public class StoreWindowState
    {

        #region Class =============================================================

        public StoreWindowState()
        {
        }

        #endregion

        #region Variables ==========================================================

        private static StoreWindowState instance;
        /// <summary>
        /// Becomes true after any of the four setters runs, even when the value written is -1, and
        /// nothing resets it to false.
        /// </summary>
        private bool isSet;
        /// <summary>
        /// -1 marks a value not yet stored, for all four position and size fields.
        /// </summary>
        private int positionTop = -1;
        private int positionLeft = -1;
        private int height = -1;
        private int width = -1;

        #endregion

        #region Properties =========================================================

        public bool Set { get { return isSet; } }

        /// <summary>
        ///     Store windows top postition.
        /// </summary>
        public int PositionTop
        {
            get { return positionTop; }
            set
            {
                positionTop = value;
                isSet = true;
            }
        }

        /// <summary>
        ///     Store windows left postition.
        /// </summary>
        public int PositionLeft
        {
            get { return positionLeft; }
            set
            {
                positionLeft = value;
                isSet = true;
            }
        }

        /// <summary>
        /// Store windows hieght
        /// </summary>
        public int Height
        {
            get { return height; }
            set
            {
                height = value;
                isSet = true;
            }
        }

        /// <summary>
        /// Store windows inital Width
        /// </summary>
        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                isSet = true;
            }
        }

        /// <summary>
        ///     Public instance of the object this object is a singleton.
        /// </summary>
        public static StoreWindowState Instance
        {
            get
            {
                // The first access creates the shared instance and later accesses return that same
                // one; the public constructor can still create separate instances that Instance
                // never returns.
                if (instance == null)
                {
                    instance = new StoreWindowState();
                }
                return instance;
            }
        }

        #endregion
    }
}
