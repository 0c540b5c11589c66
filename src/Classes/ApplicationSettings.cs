/*
 * Holds the program's display texts, icon, about banner and update-feed URL in public fields,
 * loaded once from an embedded resource set. The single instance is created on the first read of
 * Instance, and its constructor picks the resource set and then copies the values out of it.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;

namespace AIM_Controller.Classes
{
    public class ApplicationSettings
    {
        /// <summary>
        /// Created on the first read of Instance; later reads return the same object, so the
        /// resources are read only once per process.
        /// </summary>
        private static ApplicationSettings instance;
        // Data storage...
        private ResourceManager manager;

        public string ApplicationTitle = string.Empty;
        public string ApplicationProduct = string.Empty;
        public string CompanyName = string.Empty;
        public Icon DefaultIcon = null;
        public Bitmap AboutBanner = null;
        public string EULA = string.Empty;
        public string USBExtenderShortName = string.Empty;
        public string USBExtenderLongName = string.Empty;
        public string ManagerName = string.Empty;
        public string OnlineDocumentation = string.Empty;
        public string UpdateXMLUrl = string.Empty;

        // Constructor...
        private ApplicationSettings()
        {
            // This order is required: LoadSettings leaves every field at its default when manager
            // is still null.
            SelectResources();
            LoadSettings();
        }

        public static ApplicationSettings Instance
        {
            get
            {
                if (instance == null)
                    instance = new ApplicationSettings();

                return instance;
            }
        }

        private void SelectResources()
        {
            // The base name is resolved against this class's assembly; if no matching resources
            // exist, ResourceManager throws MissingManifestResourceException on the first lookup.
            manager = new ResourceManager("AIM_Controller.Text.Altaria.Texts", GetType().Assembly);
        }

        [Conditional("Altaria")]
        private void SelectAlternateResources()
        {
            manager = new ResourceManager("AIM_Controller.Text.Dranenex.Texts", GetType().Assembly);
        }

        private void LoadSettings()
        {
            if (manager != null)
            {
                // GetString and GetObject return null for a missing key, so a field can end up
                // null rather than empty. The Icon and Bitmap casts throw if the stored object is
                // of another type.
                ApplicationTitle = manager.GetString("ApplicationTitle");
                ApplicationProduct = manager.GetString("ApplicationProduct");
                CompanyName = manager.GetString("CompanyName");
                EULA = manager.GetString("EULA");
                USBExtenderShortName = manager.GetString("USBExtenderShortName");
                USBExtenderLongName = manager.GetString("USBExtenderLongName");
                OnlineDocumentation = manager.GetString("OnlineDocumentation");
                ManagerName = manager.GetString("ManagerName");
                DefaultIcon = (Icon)manager.GetObject("DefaultIcon");
                AboutBanner = (Bitmap)manager.GetObject("AboutBanner");
                UpdateXMLUrl = manager.GetString("UpdateXMLUrl");
            }
        }

    }
}
