/*
 * Stands for the strings the code keeps hidden by number. They are not decoded here: every number
 * gives an empty string.
 */
namespace Core
{
    public static class AssistantToken
    {
        public static string UpdateConnection(int n)
        {
            return "";
        }
    }
}
