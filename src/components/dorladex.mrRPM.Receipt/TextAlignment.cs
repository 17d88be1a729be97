/*
 * Default is listed first, so it is the value of any field that has not been set.
 */
namespace dorladex.mrRPM.Receipt
{
    public enum TextAlignment
    {
        Default,
        Left,
        Center,
        Right
    }
}
