/*
 * Declares GeoMagData, which has only an empty constructor and no members.
 */
namespace Live_MUF
{
    public class GeoMagData
    {
        public GeoMagData()
        {
            

        }
    }
}
