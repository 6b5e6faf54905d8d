// A stand-in for the Unity engine's API, not the engine: the screen, cameras, renderers and GUI textures
// hold their settings and draw nothing.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen, showCursor;
        public static readonly Resolution[] resolutions =
        {
            new Resolution { width = 640, height = 480 },
            new Resolution { width = 800, height = 600 },
            new Resolution { width = 1024, height = 768 },
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 },
        };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera on any object with no tag check, whereas Unity's Camera.main
        /// takes the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
}
