// Stand-in for the ProCamera2D plug-in's ease kinds; the stand-in camera changes size at once, so they are unused.
namespace Com.LuisPedroFonseca.ProCamera2D
{
    public enum EaseType
    {
        Linear,
        EaseOut
    }
}
