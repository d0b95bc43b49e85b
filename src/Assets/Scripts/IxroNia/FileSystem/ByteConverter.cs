/*
 * Converts FileManagerData values to and from raw bytes for FileManager, choosing the encoding
 * from the DataType tag. GetSize gives the fixed width of numeric and boolean values and 0 for
 * strings, whose byte count is read through GetInt32 from a length prefix written with
 * GetBytes(int).
 */
using System;
using System.Text;

namespace Assets.Scripts.IxroNia.FileSystem
{
    /// <summary>
    /// Each FileManagerTypes value as raw bytes and back: Int32, Int64, Single and Boolean by their
    /// size, String as UTF-8 (FileManager writes its length first).
    /// </summary>
    public static class ByteConverter
    {
        public static byte[] GetBytes(FileManagerData data)
        {
            switch (data.DataType)
            {
                case FileManagerTypes.Int32:
                    // DataValue must box exactly the tagged type: an Int32 tag over a boxed long
                    // throws InvalidCastException when unboxed. BitConverter uses the machine's
                    // byte order, so 5 becomes 05 00 00 00 on little-endian hardware.
                    return BitConverter.GetBytes((int)data.DataValue);
                case FileManagerTypes.Int64:
                    return BitConverter.GetBytes((long)data.DataValue);
                case FileManagerTypes.Single:
                    return BitConverter.GetBytes((float)data.DataValue);
                case FileManagerTypes.Boolean:
                    return BitConverter.GetBytes((bool)data.DataValue);
                default:
                    // Any tag not listed is written as UTF-8 text, and a null string writes zero
                    // bytes.
                    return Encoding.UTF8.GetBytes((string)data.DataValue ?? string.Empty);
            }
        }

        public static byte[] GetBytes(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// The byte count of a fixed-size value; a string's comes from its length prefix instead.
        /// </summary>
        public static int GetSize(FileManagerData data)
        {
            switch (data.DataType)
            {
                case FileManagerTypes.Int32:
                case FileManagerTypes.Single:
                    return 4;
                case FileManagerTypes.Int64:
                    return 8;
                case FileManagerTypes.Boolean:
                    return 1;
                default:
                    // Strings and any unlisted tag give zero.
                    return 0;
            }
        }

        public static int GetInt32(byte[] bytes)
        {
            return BitConverter.ToInt32(bytes, 0);
        }

        public static void GetData(FileManagerData data, byte[] bytes)
        {
            // bytes must hold at least GetSize bytes from index 0, or BitConverter throws; for a
            // string the whole array is decoded, so it must already be cut to the prefixed length.
            switch (data.DataType)
            {
                case FileManagerTypes.Int32:
                    data.DataValue = BitConverter.ToInt32(bytes, 0);
                    break;
                case FileManagerTypes.Int64:
                    data.DataValue = BitConverter.ToInt64(bytes, 0);
                    break;
                case FileManagerTypes.Single:
                    data.DataValue = BitConverter.ToSingle(bytes, 0);
                    break;
                case FileManagerTypes.Boolean:
                    data.DataValue = BitConverter.ToBoolean(bytes, 0);
                    break;
                default:
                    data.DataValue = Encoding.UTF8.GetString(bytes);
                    break;
            }
        }
    }
}
