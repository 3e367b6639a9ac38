using System;

namespace AltAzEngine
{
    public class Buffer
    {
        /// <summary>
        /// Buffered points with timestamp of when the value was added relative to start time.
        /// </summary>
        public Tuple<float, float>[] BufferedData { get; private set; }
        /// <summary>
        /// The buffer has a fixed capacity. Old points are overwritten, never resized.
        /// </summary>
        public Buffer(int size)
        {
            BufferedData = new Tuple<float, float>[size];
        }
        public void Clear()
        {
            // Reallocating drops every stored tuple, so readers see null entries until the buffer
            // refills.
            Index = 0;
            BufferedData = new Tuple<float, float>[Size];
        }
        public int Size => BufferedData.Length;
        /// <summary>
        /// Acts as a ring buffer. Index wraps to 0 after Size entries, so with size 400 the 401st
        /// value replaces the first. A size of zero fails on the modulo.
        /// </summary>
        public void AddValue(float x, float y)
        {
            BufferedData[Index] = new Tuple<float, float>(x, y);
            Index = (Index + 1) % Size;
            return;
        }
        public int Index { get; private set; }
    }
}
