/*
 * Typed record that FileManager reads and writes: DataType decides how its bytes are sized and
 * whether a length prefix is used, and DataValue holds the value.
 */
namespace Assets.Scripts.IxroNia.FileSystem
{
    public enum FileManagerTypes
    {
        Int32,
        Int64,
        Single,
        String,
        Boolean
    }

    public class FileManagerData
    {
        /// <summary>
        /// A parameterless instance is a String record with no value.
        /// </summary>
        public FileManagerData()
        {
            DataType = FileManagerTypes.String;
            DataValue = null;
        }

        public FileManagerData(FileManagerTypes dataType)
        {
            DataType = dataType;
        }

        public FileManagerData(FileManagerTypes dataType, object dataValue) : this(dataType)
        {
            DataValue = dataValue;
        }

        public FileManagerTypes DataType { get; set; }

        public object DataValue { get; set; }
    }
}
