/// <summary>
/// A mutable pair of area and level number on a grid of 7 areas with 9 levels each, ordered by area
/// first and number second.
/// </summary>
public class QuadLevel
{
    public int Area;
    public int Number;

    public QuadLevel()
    {

    }

    public QuadLevel(int area, int number)
    {
        Area = area;
        Number = number;
    }

    public static int TotalAreas { get { return 7; } }
    public static int TotalLevelsInArea { get { return 9; } }


    public bool LessThan(QuadLevel level)
    {
        // Area decides first, so (2, 9) is less than (3, 1).
        return Area < level.Area || (Area == level.Area && Number < level.Number);
    }

    /// <summary>
    /// Compares by value, but it overloads Equals rather than overriding it, so == between two
    /// QuadLevels still compares references.
    /// </summary>
    public bool Equals(QuadLevel level)
    {
        return Area == level.Area && Number == level.Number;
    }
    
    public bool MoreThan(QuadLevel level)
    {
        return Area > level.Area || (Area == level.Area && Number > level.Number);
    }

    public void Clone(QuadLevel level)
    {
        Area = level.Area;
        Number = level.Number;
    }
}
