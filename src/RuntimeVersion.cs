/*
 * Supplies the runtime version as a fixed string joined from literal pieces.
 */
namespace EasyMotion2D
{
    public class RuntimeVersion
    {
        public static string GetVersion()
        {
            return "0.4" + "8.r" + 529;
        }
    }
}
