using UnityEngine;

namespace IxroNia.Helpers
{
    /// <summary>
    /// Helper for image.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Load a image.
        /// </summary>
        /// <param name="assetPath">Path to a image file inside Resources.</param>
        /// <param name="texture">The image loaded.</param>
        public static void LoadTexture(string assetPath, out Texture2D texture)
        {
            // Resources.Load takes forward-slash paths, so Windows-style separators are converted
            // first.
            assetPath = assetPath.Replace("\\", "/");
            // The "as" cast gives null when nothing is found or the asset is not a Texture2D.
            texture = Resources.Load(assetPath, typeof (Texture2D)) as Texture2D;
        }

        /// <summary>
        /// Load a image.
        /// </summary>
        /// <param name="assetPath">Path to a image file inside Resources.</param>
        public static Texture2D LoadTexture(string assetPath)
        {
            Texture2D texture;
            LoadTexture(assetPath, out texture);
            return texture;
        }
    }
}
