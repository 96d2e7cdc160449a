/*
 * Ranks touch support as None, Flicks or Gestures, numbered 0 to 2.
 */
namespace Infragistics.Win.Touch
{
    internal enum TouchSupportLevel
    {
        None,
        Flicks,
        Gestures,
    }
}
