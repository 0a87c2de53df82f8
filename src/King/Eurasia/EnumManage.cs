/*
 * Holds the topic enum shared by the Eurasia menu toggles and their listeners.
 */
namespace King.Eurasia
{
    public class EnumManage 
    {
        public enum TheMenuEnum
        {
            亚欧大陆,
            以上,
            以下
        }

    }
}
