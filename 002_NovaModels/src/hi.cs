namespace Nova.Models
{
    using System;

    // Nodo de un árbol (id, padre, texto), como Tuple
    public class hi<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public hi(T1 id, T2 parentId, T3 estructura) : base(id, parentId, estructura) { }

        public T1 Id { get { return Item1; } }
        public T2 ParentId { get { return Item2; } }
        public T3 Estructura { get { return Item3; } }
    }
}
