/*
 * Exposes embedded resources by manifest name: the default settings file as bytes and two button
 * images, each read again on every access.
 */
using System.Drawing;
using System.IO;

namespace TimeAttendance.Properties
{
    /// <summary>
    /// The files embedded from Properties/Resources: the default settings file and the button images.
    /// </summary>
    internal static class Resources
    {
        internal static byte[] datahozor
        {
            get
            {
                using (var stream = Open("datahozor.dat"))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }

        /// <summary>
        /// The stream stays open because a Bitmap built from a stream needs it for its whole
        /// lifetime; the caller owns and disposes the bitmap.
        /// </summary>
        internal static Bitmap accept => new Bitmap(Open("accept.png"));

        internal static Bitmap stop1 => new Bitmap(Open("stop1.png"));

        /// <summary>
        /// Returns null for a name that isn't embedded, and the getters above then throw.
        /// </summary>
        private static Stream Open(string name) => typeof(Resources).Assembly.GetManifestResourceStream(name);
    }
}
