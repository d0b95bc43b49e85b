/*
 * Declares a Map class whose constructor and InitMap method have empty bodies.
 */
namespace Assets.Scripts.Objects.Map
{
    public class Map
    {
        public Map()
        {
            
        }

        public void InitMap(QuadLevel maxLevel)
        {

        }
    }
}
