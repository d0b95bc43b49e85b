/*
 * Base class for objects that save themselves through FileManager as a list of typed records. Load
 * asks ConvertToSaveData for a template list, whose types and order must match what Save wrote,
 * then passes the filled list to LoadFromSaveData.
 */
using System.Collections.Generic;

namespace Assets.Scripts.IxroNia.FileSystem
{
    public abstract class FileManagedClass
    {
        protected FileManagedClass() {}

        public void Save(string fileName)
        {
            FileManager.Save(fileName, ConvertToSaveData());
        }

        public abstract List<FileManagerData> ConvertToSaveData();

        public virtual void Load(string fileName)
        {
            var datas = FileManager.Load(fileName, ConvertToSaveData());
            LoadFromSaveData(datas);
        }

        public abstract void LoadFromSaveData(List<FileManagerData> datas);
    }
}
