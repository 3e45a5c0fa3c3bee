/*
 * Single-value wrapper whose IdTrabajador getter returns Item1, set once at construction.
 */
namespace Nova.Models
{
    using System;

    // Un valor, como Tuple
    public class hg<T1> : Tuple<T1>
    {
        public hg(T1 idTrabajador) : base(idTrabajador) { }

        public T1 IdTrabajador { get { return Item1; } }
    }
}
