using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IxroNia.FileSystem;
using UnityEngine;

/// <summary>
/// Все данные, которые должны расти вечно и не сбрасываться
/// </summary>
public class ForeverPlayerData : FileManagedClass
{
    public ForeverPlayerData()
    {
        this.IsGameCompleted = false;
        this.TotalStars = 0;
        this.ForeverCollectedBlockPieces = 0;
        this.LastPieceCollectedBlocks = 0;
        this.BlocksToStar = 0;
        this.Fake1 = 0;
        this.Fake2 = 0;
    }

    /// <summary>
    /// Закончил ли игрок игру, чтобы показывать ему концовочный ролик при запуске игры
    /// А вдруг наступит момент когда игрок удалит ролик?
    /// </summary>
    public bool IsGameCompleted { get; set; }

    /// <summary>
    /// Все звезды, которые набрал игрок за все уровни
    /// </summary>
    public int TotalStars { get; set; }

    /// <summary>
    /// Сколько игрок насобирал кусочков блоков. Кармашек так называемый
    /// </summary>
    public long ForeverCollectedBlockPieces { get; set; }

    /// <summary>
    /// Фейковое поле
    /// </summary>
    public int LastPieceCollectedBlocks { get; set; } 

    /// <summary>
    /// Для получения звезды нужно накопить столько кусочков 
    /// </summary>
    public int BlocksToStar { get; set; }

    public int Fake1 { get; set; }
    public int Fake2 { get; set; }

    /// <summary>
    /// Преобразует данные в формат который можно сохранить
    /// </summary>
    /// <returns></returns>
    public override List<FileManagerData> ConvertToSaveData()
    {
        // The file layout is fixed by position and must match LoadFromSaveData index for index: 11
        // entries, with real values at 3, 5, 6, 7, 9 and padding elsewhere.
        List<FileManagerData> resultList = new List<FileManagerData>();

        resultList.Add(new FileManagerData(FileManagerTypes.Single, UnityEngine.Random.Range(53.5f, 745.9999f)));
        resultList.Add(new FileManagerData(FileManagerTypes.String, StringHelper.GetRandomString(3, 7)));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(33, 444)));

        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.TotalStars));
        // Constant padding. It is read back into Fake1, not into a meaningful field.
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, 3));
        resultList.Add(new FileManagerData(FileManagerTypes.Boolean, this.IsGameCompleted));

        // Stored as Int64. The load casts it to long, so the type here must stay the same.
        resultList.Add(new FileManagerData(FileManagerTypes.Int64, this.ForeverCollectedBlockPieces));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.LastPieceCollectedBlocks));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, 76));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, this.BlocksToStar));
        resultList.Add(new FileManagerData(FileManagerTypes.Int32, UnityEngine.Random.Range(1, 10)));

        return resultList;
    }

    /// <summary>
    /// Загружает данные из формата файла
    /// </summary>
    /// <param name="datas"></param>
    public override void LoadFromSaveData(List<FileManagerData> datas)
    {
        // Padding entries are read and cast only to keep the index positions. A save with fewer
        // than 11 entries throws.
        float f1 = (float)datas[0].DataValue;
        string f2 = datas[1].DataValue.ToString();
        int f5 = (int)datas[2].DataValue;

        this.TotalStars = (int)datas[3].DataValue;
        // Fake1 and Fake2 get the padding values 3 and 76 written in ConvertToSaveData.
        this.Fake1 = (int)datas[4].DataValue;
        this.IsGameCompleted = (bool)datas[5].DataValue;
        this.ForeverCollectedBlockPieces = (long)datas[6].DataValue;
        this.LastPieceCollectedBlocks = (int)datas[7].DataValue;
        this.Fake2 = (int)datas[8].DataValue;
        this.BlocksToStar = (int)datas[9].DataValue;
        int f10 = (int)datas[10].DataValue;
    }
}
