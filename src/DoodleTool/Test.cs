/*
 * Static test hook whose only method, test(), has an empty body.
 */
using DoodleTool;
namespace DoodleTool
{
    public static class Test
    {
        public static void test()
        {
        }
    }
}
