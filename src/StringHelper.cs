using UnityEngine;
using System.Text;

/// <summary>
/// Вспомагательный класс для генерирования рандомных строк
/// </summary>
public static class StringHelper 
{
    /// <summary>
    /// Возвращает рандомную строку
    /// </summary>
    /// <param name="min">Минимальная длина</param>
    /// <param name="max">максимальная длина</param>
    /// <returns></returns>
    public static string GetRandomString(int min, int max)
    {
        // Random.Range with ints excludes max, so the count passed in lies from min to max-1.
        return GetRandomAnsiString(Random.Range(min, max));
    }

    /// <summary>
    /// Рандомная ансии строка
    /// </summary>
    /// <param name="stringLenght">длина строки</param>
    private static string GetRandomAnsiString(int stringLenght)
    {
        StringBuilder sb = new StringBuilder();

        // The loop is inclusive, so the string gets one more character than requested.
        // GetRandomString(3, 7) gives 4 to 7 characters.
        for (int i = 0; i <= stringLenght; i++)
        {
            sb.Append(GetRandomAnsiCodeForEng());
        }

        return sb.ToString();
    }

    /// <summary>
    /// Получает рандомный ансии код
    /// </summary>
    /// <returns></returns>
    private static char GetRandomAnsiCodeForEng()
    {
        // The upper bound is exclusive for ints, so the range is 0x61 to 0x79, letters a to y.
        return (char)Random.Range(0x61, 0x7a);
    }



}
