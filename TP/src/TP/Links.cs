/*
 * Holds a link's ID and two end coordinates, all -1 until they are set.
 */
namespace TP
{
    public class Links
    {
        public int linkID;
        public float end1x, end1y;
        public float end2x, end2y;

        public Links()
        {
            linkID = -1;
            end1x = -1; end1y = -1;
            end2x = -1; end2y = -1;
        }
    }
}
