/*
 * Plain record for one stored user as listed for selection: key, name, age, height and image
 * value.
 */
namespace Users
{
    public class UserInfo
    {
        public string Key { get; set; }

        public string UserName { get; set; }

        public int Age { get; set; }

        public float Height { get; set; }

        public string UserImage { get; set; }
    }
}
