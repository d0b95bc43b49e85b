namespace IxroNia.Maths
{
    /// <summary>
    /// A struct to work with integer positions.
    /// </summary>
    public struct IntVector2
    {
        /// <summary>
        /// X integer position.
        /// </summary>
        public int X;

        /// <summary>
        /// Y integer position.
        /// </summary>
        public int Y;

        /// <summary>
        /// A new value each call with X and Y both 0.
        /// </summary>
        public static IntVector2 Zero
        {
            get { return new IntVector2(); }
        }
    }
}
