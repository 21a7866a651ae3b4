/*
 * Process-wide, settable day count, default 10, used as the probation warning window.
 */
namespace CORE.CrossCutting
{
    public static class Parameter
    {
        public static int QtdDiaAvisoPrazoExperiencia { get; set; } = 10;
    }
}
