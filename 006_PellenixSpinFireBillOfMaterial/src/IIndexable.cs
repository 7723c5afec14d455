/*
 * Lets implementing types expose a readable and writable long index.
 */
namespace Pellenix.SpinFire.BillOfMaterial
{
    public interface IIndexable
    {
        long  Index
        {
            get; 
            set;
        }
    }
}
