/*
 * Menu keys shared by the toggles and their handlers. TheMenuEnum names are also passed as strings
 * to AudioTextControl.Play.
 */
namespace King.WorldSeaLevelPressureMonsoon
{
    public class EnumManage
    {

        public enum TheMenuEnum
        {
            一月,
            七月,
            夏季风,
            冬季风
        }

        
        public enum BottomMenu
        {
            无风带,
            百分之二十五,
            百分之六十
        }
    }
}
