/*
 * Gives each tree image a fixed slot number, from zero through three.
 */
namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>Images used in TreeList</summary>
    public enum ListImagesId
    { 
        sfAssembly = 0,
        sfPartinstace = 1,
        sfSurface = 2,
        sfError = 3,
    };
}
