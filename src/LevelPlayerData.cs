using System.Collections.Generic;
using Assets.Scripts.IxroNia.FileSystem;

/// <summary>
/// Если это класс то он должен быть транзитным
/// Сюда сохранияется игрок для переноса между уровнями
/// </summary>
public class LevelPlayerData : FileManagedClass
{
    /// <summary>
    /// All levels start at 1,1 so that the loader can set Area and Number on existing objects.
    /// </summary>
    public LevelPlayerData()
    {
        this.MaxLevel = new QuadLevel(1, 1);
        this.CurrentLevel = new QuadLevel(1, 1);
        this.LastLevel = new QuadLevel(1, 1);
        this.Fake1 = 0;
        this.Fake2 = 0;
    }

    /// <summary>
    /// Максимальный левел так сказать того уровня, к которому он пришел
    /// </summary>
    public QuadLevel MaxLevel { get; set; }

    /// <summary>
    /// Текущий уровень игрока
    /// </summary>
    public QuadLevel CurrentLevel { get; set; }

    /// <summary>
    /// На каком уровне он был последний раз
    /// </summary>
    public QuadLevel LastLevel { get; set; }

    public int Fake1 { get; set; }

    public int Fake2 { get; set; }

    /// <summary>
    /// Преобразует данные в формат который можно сохранить
    /// </summary>
    /// <returns></returns>
    public override List<FileManagerData> ConvertToSaveData()
    {
        // Ten positional entries. Real level values sit at 0, 3, 4, 5, 8 and 9, and the rest is
        // padding. Any reordering must be mirrored in LoadFromSaveData.
        List<FileManagerData> resultList = new List<FileManagerData>();
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.MaxLevel.Area));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(3, 56)));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, 8));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.MaxLevel.Number));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.CurrentLevel.Area));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.CurrentLevel.Number));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, 83));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(2, 556)));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.LastLevel.Area));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.LastLevel.Number));

        return resultList;
    }

    /// <summary>
    /// Загружает данные из формата файла
    /// </summary>
    /// <param name="datas"></param>
    public override void LoadFromSaveData(List<FileManagerData> datas)
    {

        // The values are written into the existing QuadLevel instances, so these properties must
        // not be null when loading.
        this.MaxLevel.Area = (int)datas[0].DataValue;
        int d3 = (int)datas[1].DataValue;
        // Index 2 holds the constant 8 and index 6 holds 83, stored into Fake1 and Fake2.
        this.Fake1 = (int)datas[2].DataValue;
        this.MaxLevel.Number = (int)datas[3].DataValue;
        this.CurrentLevel.Area = (int)datas[4].DataValue;
        this.CurrentLevel.Number = (int)datas[5].DataValue;
        this.Fake2 = (int)datas[6].DataValue;
        int d7 = (int)datas[7].DataValue;
        this.LastLevel.Area = (int)datas[8].DataValue;
        this.LastLevel.Number = (int)datas[9].DataValue;
    }
}
