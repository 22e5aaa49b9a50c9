using System.Collections.Generic;

namespace alnevan.galnelio.collection
{
    /// <summary>
    /// An ordered collection contract in which each move takes the item itself: CanMoveUp, Up,
    /// CanMoveDown and Down return bool, and MoveTo takes a target index.
    /// </summary>
    public interface IOrdered<T>: IEnumerable<T>, ICollection<T>
    {
        bool CanMoveUp(T t);
        bool Up(T t);
        bool CanMoveDown(T t);
        bool Down(T t);
        void MoveTo(T t, int index);
    }
}
