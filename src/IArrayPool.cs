/*
 * Declares a generic array pool that rents arrays by minimum length and takes them back.
 */
namespace Newtonsoft.Json
{
    public interface IArrayPool<T>
    {
        T[] Rent(int minimumLength);

        void Return(T[] array);
    }
}
