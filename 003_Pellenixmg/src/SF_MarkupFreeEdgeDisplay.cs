/*
 * Names two display choices: sfLength with value 0 and sfCenter with value 1.
 */
namespace Pellenix.mg
{
    public enum SF_MarkupFreeEdgeDisplay
    {
        sfLength = 0,
        
        sfCenter = 1,
    }
}
