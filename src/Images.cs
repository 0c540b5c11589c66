using System.Drawing;

// The program's images. Each is a blank placeholder of its size.
namespace AIMController
{
    internal static class BlankImage
    {
        public static Bitmap Create()
        {
            return new Bitmap(16, 16);
        }
    }

    public static class Icons
    {
        public static Bitmap hide { get { return BlankImage.Create(); } }
        public static Bitmap OpenFolder { get { return BlankImage.Create(); } }
        public static Bitmap save { get { return BlankImage.Create(); } }
        public static Bitmap greenplus { get { return BlankImage.Create(); } }
        public static Bitmap redcross { get { return BlankImage.Create(); } }
        public static Bitmap edit { get { return BlankImage.Create(); } }
        public static Bitmap clear { get { return BlankImage.Create(); } }
        public static Bitmap run { get { return BlankImage.Create(); } }
        public static Bitmap Down { get { return BlankImage.Create(); } }
        public static Bitmap Up { get { return BlankImage.Create(); } }
        public static Bitmap Left2 { get { return BlankImage.Create(); } }
        public static Bitmap Left21 { get { return BlankImage.Create(); } }
        public static Bitmap LeftEnd3 { get { return BlankImage.Create(); } }
        public static Bitmap Right2 { get { return BlankImage.Create(); } }
        public static Bitmap RightEnd6 { get { return BlankImage.Create(); } }
        public static Bitmap greendot { get { return BlankImage.Create(); } }
        public static Bitmap orangedot { get { return BlankImage.Create(); } }
        public static Bitmap reddot { get { return BlankImage.Create(); } }
    }
}

namespace AIMController.Properties
{
    public static class Resources
    {
        public static Bitmap viewonlymode { get { return BlankImage.Create(); } }
        public static Bitmap sharedmode { get { return BlankImage.Create(); } }
        public static Bitmap exclusivemode { get { return BlankImage.Create(); } }
        public static Bitmap privatemode { get { return BlankImage.Create(); } }
    }
}

namespace AIM_Controller.Controls
{
    public static class Resource1
    {
        public static Bitmap Down { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap Up { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap Left { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap LeftEnd3 { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap Right1 { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap RightEnd6 { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap edit { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap redcross { get { return AIMController.BlankImage.Create(); } }
        public static Bitmap run { get { return AIMController.BlankImage.Create(); } }
    }
}
