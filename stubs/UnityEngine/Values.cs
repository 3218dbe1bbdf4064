// Stand-in for the Unity engine (not Unity itself): vectors, colour, maths, randomness, the log and
// the screen size, only what the game's scripts call.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)System.Math.Pow(f, p);

        public static float Ceil(float f) => (float)System.Math.Ceiling(f);
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        /// <summary>A number from 0 to 1.</summary>
        public static float value => (float)source.NextDouble();

        public static void InitState(int seed) => source = new System.Random(seed);
    }

    public static class Debug
    {
        /// <summary>The engine's log goes to standard error, away from the screen.</summary>
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}
