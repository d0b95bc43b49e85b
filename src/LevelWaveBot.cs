/// <summary>
/// One bot queued by a level's waves, as LevelController.AddBot puts it on its lane.
/// </summary>
public class LevelWaveBot
{
    public QuadColors Color;
    public int PositionNum;
    public float Speed;
    public int HitPoint;
    public float Damage;
}
