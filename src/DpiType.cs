/*
 * Names the three kinds of DPI a caller can choose between.
 */
namespace ScreenLib
{
    public enum DpiType
    {
        Effective,
        Angular,
        Raw
    }
}
