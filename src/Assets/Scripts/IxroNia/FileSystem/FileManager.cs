/*
 * Writes lists of typed records to a file under Application.persistentDataPath and reads them
 * back. Records are written back to back with no header or type tags, so the reader must supply a
 * list with the same types in the same order. Only string records carry a length prefix. Each save
 * recreates the file with File.Create, each load opens it only if it exists, and every stream is
 * closed in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.IxroNia.FileSystem
{
    public static class FileManager
    {
        /// <summary>
        /// For a String record, the byte length of the converted text is written first; LoadDatas
        /// reads this value back to know how many bytes to take.
        /// </summary>
        private static void SaveDatas(FileStream file, List<FileManagerData> datas)
        {
            foreach (var data in datas)
            {
                var converted = ByteConverter.GetBytes(data);

                if (data.DataType == FileManagerTypes.String)
                {
                    var lengthBytes = ByteConverter.GetBytes(converted.Length);
                    file.Write(lengthBytes, 0, lengthBytes.Length);
                }

                file.Write(converted, 0, converted.Length);
            }
        }

        /// <summary>
        /// File.Create replaces any earlier file of the same name.
        /// </summary>
        public static void Save(string fileName, List<FileManagerData> datas)
        {
            var file = File.Create(string.Format("{0}/{1}", Application.persistentDataPath, fileName));
            try
            {
                SaveDatas(file, datas);
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// The objects go into one file one after another, with nothing marking where one ends and
        /// the next begins.
        /// </summary>
        public static void Save(string fileName, List<FileManagedClass> objs)
        {
            var file = File.Create(string.Format("{0}/{1}", Application.persistentDataPath, fileName));
            try
            {
                foreach (var fmc in objs)
                {
                    SaveDatas(file, fmc.ConvertToSaveData());
                }
            }
            finally
            {
                file.Close();
            }
        }

        /// <summary>
        /// Reads records in list order. The byte count comes from ByteConverter.GetSize, or for
        /// strings from a 4-byte length prefix. The bytes are then handed to ByteConverter.GetData
        /// together with the record.
        /// </summary>
        private static void LoadDatas(FileStream file, List<FileManagerData> datas)
        {
            foreach (var data in datas)
            {
                var size = ByteConverter.GetSize(data);

                if (data.DataType == FileManagerTypes.String)
                {
                    var lengthBytes = new byte[4];
                    var lengthNotUse = file.Read(lengthBytes, 0, lengthBytes.Length);
                    size = ByteConverter.GetInt32(lengthBytes);
                }

                var converted = new byte[size];

                var loadSize = file.Read(converted, 0, converted.Length);
                // A file that ends early is unreadable, not a run of zero values.
                if (loadSize != size)
                {
                    throw new EndOfStreamException();
                }

                ByteConverter.GetData(data, converted);
            }
        }

        /// <summary>
        /// Returns the same list it was given; if the file does not exist, no record is touched.
        /// </summary>
        public static List<FileManagerData> Load(string fileName, List<FileManagerData> datas)
        {
            if (File.Exists(string.Format("{0}/{1}", Application.persistentDataPath, fileName)))
            {
                var file = File.Open(string.Format("{0}/{1}", Application.persistentDataPath, fileName), FileMode.Open);
                try
                {
                    LoadDatas(file, datas);
                }
                finally
                {
                    file.Close();
                }
            }

            return datas;
        }

        /// <summary>
        /// If the file is missing, no object's LoadFromSaveData is called.
        /// </summary>
        public static void Load(string fileName, List<FileManagedClass> objs)
        {
            if (File.Exists(string.Format("{0}/{1}", Application.persistentDataPath, fileName)))
            {
                var file = File.Open(string.Format("{0}/{1}", Application.persistentDataPath, fileName), FileMode.Open);
                try
                {
                    // Each object's ConvertToSaveData list is the template for its slice of the
                    // file, so objects must come in the order they were saved. A short read
                    // throws, and objects after it are not loaded.
                    foreach (var fmc in objs)
                    {
                        var datas = fmc.ConvertToSaveData();
                        LoadDatas(file, datas);
                        fmc.LoadFromSaveData(datas);
                    }
                }
                finally
                {
                    file.Close();
                }
            }
        }



        public static void Delete(string fileName)
        {
            if (File.Exists(string.Format("{0}/{1}", Application.persistentDataPath, fileName)))
            {
                File.Delete(string.Format("{0}/{1}", Application.persistentDataPath, fileName));
            }
        }
    }
}
